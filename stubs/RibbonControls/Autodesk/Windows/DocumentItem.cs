// Stand-in for the ribbon library: a document in the application menu's document lists.
using System.Windows.Media;

namespace Autodesk.Windows
{
    public class DocumentItem : RibbonCommandItem
    {
        public string FullName { get { return Get<string>("FullName"); } set { Set("FullName", value); } }
        public bool IsPinned { get { return Get<bool>("IsPinned"); } set { Set("IsPinned", value); } }
        public int DocumentItemToolTipAttributes { get { return Get<int>("DocumentItemToolTipAttributes"); } set { Set("DocumentItemToolTipAttributes", value); } }
        public ImageSource PreviewImage { get { return Get<ImageSource>("PreviewImage"); } set { Set("PreviewImage", value); } }

        /// <summary>
        /// The preview shown for the document; by default the preview image.
        /// </summary>
        public virtual ImageSource PreviewImageOverride
        {
            get { return PreviewImage; }
        }
    }
}
