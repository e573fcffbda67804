// Stand-in for the modeller's command layer: inference in the active sketch's plane: the intents
// (inferred positions) of the command's steps.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.SketchFramework.Inferencing
{
    public class SketchInferenceData
    {
        private readonly List<SketchInferenceSolverContext> mIntents = new List<SketchInferenceSolverContext> { new SketchInferenceSolverContext() };

        public SketchInferenceData(FreewayDocument document)
        {
            Sketch = document.Sheet3D != null ? document.Sheet3D.Freeway3DCreationContext.ActiveSketch : null;
        }

        public Sketch Sketch { get; private set; }

        public List<SketchInferenceSolverContext> Intents
        {
            get { return mIntents; }
        }

        /// <summary>
        /// The point of the sketch under the screen point; there is no view here to cast from, so
        /// none is found and the position is the sketch's origin.
        /// </summary>
        public bool GetSketchPosition(System.Drawing.Point screenPoint, out Point3d position)
        {
            position = Point3d.kOrigin;
            return false;
        }
    }
}
