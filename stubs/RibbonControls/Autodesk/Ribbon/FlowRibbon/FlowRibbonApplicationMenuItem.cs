// Stand-in for the ribbon library: an application menu entry made by the flow ribbon.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonApplicationMenuItem : ApplicationMenuItem, IFlowRibbonItem
    {
        FlowRibbonItem m_flowItem;

        public FlowRibbonItem FlowItem { get { return m_flowItem ?? (m_flowItem = new FlowRibbonItem(this)); } }
    }
}
