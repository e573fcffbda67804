// Stand-in for the ribbon library: the break between the main and the slide-out part of a panel.

namespace Autodesk.Windows
{
    public class RibbonPanelBreak : RibbonItem
    {
    }
}
