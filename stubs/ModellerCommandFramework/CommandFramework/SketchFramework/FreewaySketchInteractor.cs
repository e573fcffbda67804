// Stand-in for the modeller's command layer: base of the interactors that work in the active sketch
// (inference in the sketch plane, steps committed one by one).
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework.SketchFramework.Inferencing;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.CommandFramework.SketchFramework
{
    public abstract class FreewaySketchInteractor : FreewayCmdInteractor, IDisplaysTemporaryGraphics
    {
        protected FreewaySketchInteractor(Application application, FreewayDocument document, Command command)
            : base(application, document, command)
        {
        }

        public SketchInferenceData InferenceData { get; set; }

        /// <summary>The sketch being edited in the document's 3-D sheet, or null.</summary>
        protected Sketch ActiveSketch
        {
            get { return Document != null && Document.Sheet3D != null ? Document.Sheet3D.Freeway3DCreationContext.ActiveSketch : null; }
        }

        public virtual void CreateGraphicalRepresentation(Group topNode, ref FreewayStatus status)
        {
        }
    }
}
