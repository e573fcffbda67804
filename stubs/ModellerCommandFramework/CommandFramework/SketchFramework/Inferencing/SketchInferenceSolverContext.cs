// Stand-in for the modeller's command layer: one inferred intent in the sketch (its position).
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.CommandFramework.SketchFramework.Inferencing
{
    public class SketchInferenceSolverContext
    {
        public Point3d InferredPosition { get; set; } = Point3d.kOrigin;
    }
}
