using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Inferencing.Operands;
using Autodesk.Catalyst.Components.Inferencing.Properties;

namespace Autodesk.Catalyst.Components.Inferencing.Inferences
{
    /// <summary>
    /// An gridxyz inference.
    /// </summary>
    public class InferenceGridXYZ : InferencePosition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InferenceGridXYZ"/> class.
        /// </summary>
        /// <param name="solver">The inference solver performing this inference.</param>
        /// <param name="inferredPosition">The position of this inference.</param>
        /// <param name="weight">The weight of this inference.</param>
        public InferenceGridXYZ(InferenceSolver solver, Point3d inferredPosition, InferenceWeight weight)
            : base(solver, inferredPosition, weight)
        {
        }
    }
}
