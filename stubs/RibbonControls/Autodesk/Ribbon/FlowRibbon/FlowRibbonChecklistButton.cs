// Stand-in for the ribbon library: a checklist button laid out by the flow ribbon.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonChecklistButton : RibbonChecklistButton, IFlowRibbonItem
    {
        FlowRibbonItem m_flowItem;

        public FlowRibbonItem FlowItem { get { return m_flowItem ?? (m_flowItem = new FlowRibbonItem(this)); } }
    }
}
