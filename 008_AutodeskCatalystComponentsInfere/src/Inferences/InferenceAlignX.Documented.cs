using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    /// <summary>
    /// An alignx inference.
    /// </summary>
    public class InferenceAlignX : InferenceAlign
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceAlignX"/> class.
        /// </summary>
        /// <param name="solver">The inference solver performing this inference.</param>
        /// <param name="target">The inference target.</param>
        /// <param name="inferredWorldLine">The inferred world line.</param>
        /// <param name="inferredWorldFoot">The inferred foot on the world line.</param>
        /// <param name="weight">The weight of this inference.</param>
        public InferenceAlignX(InferenceSolver solver, Operand target, Line3d inferredWorldLine, Point3d inferredWorldFoot, InferenceWeight weight)
            : base(solver, target, inferredWorldLine, inferredWorldFoot, weight)
        {
        }
    }
}
