// Stand-in for the ribbon library: how a split button lists its entries.

namespace Autodesk.Windows
{
    public enum RibbonSplitButtonListStyle
    {
        Updown,
        Icon,
        Descriptive
    }
}
