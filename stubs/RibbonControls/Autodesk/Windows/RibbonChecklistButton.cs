// Stand-in for the ribbon library: a list button of checkable items.

namespace Autodesk.Windows
{
    public class RibbonChecklistButton : RibbonListButton
    {
    }
}
