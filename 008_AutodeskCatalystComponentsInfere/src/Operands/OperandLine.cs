using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Inferencing.Operands
{
    /// <summary>
    /// Defines an operand object used by the inference system that represents a line.
    /// </summary>
    public class OperandLine : Operand
    {
        //// Local features of the entity
        private Line3d mLineLocal;

        //// World features of the entity
        private Line3d mLineWorld;
  
        /// <summary>
        /// Initializes a new instance of the <see cref="OperandLine"/> class.
        /// </summary>
        /// <param name="evaluator">The enclosing inference evaluator.</param>
        /// <param name="source">The source pathed object of this operand.</param>
        /// <param name="localLine">The location of the operand in local space of its source pathed object.</param>
        public OperandLine(InferenceEvaluator evaluator, PathedObject source, Line3d localLine)
            : base(evaluator, source)
        {
            mLineLocal = localLine;
        }

        /// <summary>
        /// Gets the local line described by this operand.
        /// </summary>
        /// <value>The local line described by this operand.</value>
        public Line3d LineLocal
        {
            get 
            { 
                return mLineLocal; 
            }
        }

        /// <summary>
        /// Gets the world line described by this operand.
        /// </summary>
        /// <value>The world line described by this operand.</value>
        public Line3d LineWorld
        {
            get 
            {
                // The world line is computed once on first access and then cached; later changes
                // to the local-to-world transform are not reflected.
                if (mLineWorld == null)
                {
                    // The cast assumes transforming a Line3d yields a Line3d; otherwise the cached
                    // value would be null.
                    mLineWorld = mLineLocal.transformBy(LocalToWorldTransformation) as Line3d;
                }

                return mLineWorld; 
            }
        }
    }
}
