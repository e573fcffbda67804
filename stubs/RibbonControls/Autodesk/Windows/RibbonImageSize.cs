// Stand-in for the ribbon library: the image size a list shows.

namespace Autodesk.Windows
{
    public enum RibbonImageSize
    {
        Standard,
        Large
    }
}
