// Stand-in for the modelling framework: application-wide display choices.
namespace Autodesk.Catalyst.Components.Framework.Services
{
    public class ApplicationService
    {
        /// <summary>Whether highlights are drawn the old way (without the visibility pass); off here.</summary>
        public static bool OldHighlight { get; set; }

        /// <summary>Whether lines are drawn from their curves rather than from their points; off here.</summary>
        public static bool IsUseHighOrderPrimitiers { get; set; }

        private bool mUseMeshAndLineAdorner = true;

        /// <summary>Whether meshes and lines are highlighted and selected with their own adorners; on here.</summary>
        public bool UseMeshAndLineAdorner
        {
            get { return mUseMeshAndLineAdorner; }
            set { mUseMeshAndLineAdorner = value; }
        }

        /// <summary>The priority of a mesh's own appearance: above its body's (1), so the mesh's material shows.</summary>
        public byte DefaultMeshAppearanceAttributePriority
        {
            get { return 2; }
        }

        /// <summary>Whether a double click in the recent documents opens the document the standard way.</summary>
        public virtual bool EnableDocumentNavigation()
        {
            return true;
        }

        /// <summary>Whether files dropped on the application are opened or inserted the standard way.</summary>
        public virtual bool EnableDocumentDrop()
        {
            return true;
        }

        /// <summary>The product's timeout date (year, month, day), or null: no timeout.</summary>
        public virtual int[] TimeoutDate
        {
            get { return null; }
        }

        public virtual bool EnableTruncatedRibbon()
        {
            return false;
        }

        public virtual bool EnableTransparentTruncatedRibbon()
        {
            return false;
        }

        public virtual bool EnableAutoHideRibbon()
        {
            return false;
        }

        /// <summary>Whether the info center shows the help button only.</summary>
        public virtual bool EnableHelpOnlyInfoCenter()
        {
            return true;
        }
    }
}
