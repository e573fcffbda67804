// Stand-in for the ribbon library: a combo that shows its items as a gallery.

namespace Autodesk.Windows
{
    public class RibbonGallery : RibbonCombo
    {
        public GalleryDisplayMode DisplayMode { get { return Get("DisplayMode", GalleryDisplayMode.Dropdown); } set { Set("DisplayMode", value); } }
    }
}
