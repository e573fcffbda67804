// Stand-in for the ribbon library: how a gallery shows its entries.

namespace Autodesk.Windows
{
    public enum GalleryDisplayMode
    {
        Dropdown,
        List
    }
}
