using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
    /// <summary>
    /// Defines an operand object used by the inference operation that has a 3D position which is also a start point of a curve.
    /// </summary>
    public class OperandStartPoint : OperandPoint  
    {           
        /// <summary>
        /// Initializes a new instance of the <see cref="OperandStartPoint"/> class.
        /// </summary>
        /// <param name="evaluator">The enclosing inference evaluator.</param>
        /// <param name="source">The source pathed object of this operand.</param>
        /// <param name="localPoint">The location of the operand in local space of its source pathed object.</param>
        public OperandStartPoint(InferenceEvaluator evaluator, PathedObject source, Point3d localPoint)
            : base(evaluator, source, localPoint)
        {
        }    
    }
}
