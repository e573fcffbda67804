// Stand-in for the modeller's object model: what new 3-D objects of a sheet are made in, the
// active occurrence (the root instance unless one is set).
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DCreationContext
    {
        private readonly ModelSheet3D mSheet;
        private FreewayOccurrencePath mActiveOccurrencePath;

        public Freeway3DCreationContext(ModelSheet3D sheet)
        {
            mSheet = sheet;
        }

        /// <summary>The sketch being edited in the sheet, or null.</summary>
        public Sketch ActiveSketch
        {
            get { return mActiveSketch; }
            set { mActiveSketch = value; Sketch.sActiveSketch = value; }
        }

        private Sketch mActiveSketch;

        public FreewayOccurrencePath ActiveOccurrencePath
        {
            get
            {
                if (mActiveOccurrencePath == null && mSheet.Model != null && mSheet.Model.ComponentInstance != null)
                    return new FreewayOccurrencePath(mSheet.Model.ComponentInstance);
                return mActiveOccurrencePath;
            }
            set { mActiveOccurrencePath = value; }
        }

        /// <summary>The component new objects go into: the one the active occurrence places, else the model's own.</summary>
        public FreewayComponent ActiveComponent
        {
            get
            {
                FreewayOccurrencePath path = ActiveOccurrencePath;
                if (path != null && path.LeafFreewayComponent != null)
                    return path.LeafFreewayComponent;
                return mSheet.Model == null ? null : mSheet.Model.ComponentDefinition as FreewayComponent;
            }
        }
    
        /// <summary>The annotation plane new annotations go on, or null.</summary>
        public AnnotationPlane ActiveAnnotationPlane { get; set; }

        /// <summary>The body being edited, or null.</summary>
        public FreewayBody ActiveBody { get; set; }

        /// <summary>The instance the active occurrence ends in (the model's root instance unless one is set).</summary>
        public ComponentInstance ActiveComponentInstance
        {
            get
            {
                FreewayOccurrencePath path = ActiveOccurrencePath;
                return path == null ? null : path.LeafComponentInstance as ComponentInstance;
            }
        }

        /// <summary>A context with no sheet (no sketch or component is active in it).</summary>
        public Freeway3DCreationContext()
        {
        }
    }
}
