// Stand-in for the ribbon library: a tab laid out by the flow ribbon.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonTab : RibbonTab
    {
    }
}
