// Stand-in for the ribbon library: a separator laid out by the flow ribbon.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonSeparator : RibbonSeparator, IFlowRibbonItem
    {
        FlowRibbonItem m_flowItem;

        public FlowRibbonItem FlowItem { get { return m_flowItem ?? (m_flowItem = new FlowRibbonItem(this)); } }
    }
}
