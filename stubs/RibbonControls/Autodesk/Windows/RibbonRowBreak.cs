// Stand-in for the ribbon library: a break between the rows of a panel.

namespace Autodesk.Windows
{
    public class RibbonRowBreak : RibbonItem
    {
    }
}
