// Stand-in for the ribbon library: a menu button laid out by the flow ribbon.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonMenuButton : RibbonMenuButton, IFlowRibbonItem
    {
        FlowRibbonItem m_flowItem;

        public FlowRibbonItem FlowItem { get { return m_flowItem ?? (m_flowItem = new FlowRibbonItem(this)); } }
    }
}
