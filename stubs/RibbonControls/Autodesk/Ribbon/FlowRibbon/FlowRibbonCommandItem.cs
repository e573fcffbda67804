// Stand-in for the ribbon library: a command entry of a flow ribbon list.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonCommandItem : RibbonCommandItem, IFlowRibbonItem
    {
        FlowRibbonItem m_flowItem;

        public FlowRibbonItem FlowItem { get { return m_flowItem ?? (m_flowItem = new FlowRibbonItem(this)); } }
    }
}
