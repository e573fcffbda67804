using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Inferencing.Properties;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    /// <summary>
    /// A parallel inference.
    /// </summary>
    public class InferenceParallel : InferencePosition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceParallel"/> class.
        /// </summary>
        /// <param name="solver">The inference solver performing this inference.</param>
        /// <param name="target">The inference target.</param>
        /// <param name="source">The inference source.</param>
        /// <param name="inferredPosition">The inferred position.</param>
        /// <param name="weight">The weight of this inference.</param>
        public InferenceParallel(InferenceSolver solver, Operand target, Operand source, Point3d inferredPosition, InferenceWeight weight)
            : base(solver, target, source, inferredPosition, weight)
        {
        }
    }
}
