using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    /// <summary>
    /// A coincident inference.
    /// </summary>
    public class InferenceCoincident : InferencePosition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceCoincident"/> class.
        /// </summary>
        /// <param name="solver">The inference solver performing this inference.</param>
        /// <param name="target">The inference target.</param>
        /// <param name="inferredPosition">The inferred position.</param>
        /// <param name="weight">The weight of this inference.</param>
        public InferenceCoincident(InferenceSolver solver, Operand target, Point3d inferredPosition, InferenceWeight weight)
            : base(solver, target, inferredPosition, weight)
        {
        }
    }
}
