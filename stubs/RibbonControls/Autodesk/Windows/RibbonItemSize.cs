// Stand-in for the ribbon library: the size an item is shown at.

namespace Autodesk.Windows
{
    public enum RibbonItemSize
    {
        Standard,
        Large
    }
}
