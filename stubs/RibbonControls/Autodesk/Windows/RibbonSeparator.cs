// Stand-in for the ribbon library: a separator between items.

namespace Autodesk.Windows
{
    public class RibbonSeparator : RibbonItem
    {
    }
}
