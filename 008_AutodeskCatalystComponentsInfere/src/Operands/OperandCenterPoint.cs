/*
 * Adds no behaviour to OperandPoint, so it is equivalent to any OperandPoint at the same world
 * position.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
    public class OperandCenterPoint : OperandPoint
    {
        public OperandCenterPoint(InferenceEvaluator evaluator, PathedObject source, Point3d localPoint)
            : base(evaluator, source, localPoint)
        {
        }
    }
}
