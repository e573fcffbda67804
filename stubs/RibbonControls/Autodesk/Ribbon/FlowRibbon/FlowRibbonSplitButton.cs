// Stand-in for the ribbon library: a split button laid out by the flow ribbon; its drop-down can be expanded into the
// panel.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonSplitButton : RibbonSplitButton, IFlowRibbonItem, IFlowRibbonExpandableParent
    {
        FlowRibbonItem m_flowItem;

        public FlowRibbonItem FlowItem { get { return m_flowItem ?? (m_flowItem = new FlowRibbonItem(this)); } }
        public bool FlyoutIsExpaned { get { return Get<bool>("FlyoutIsExpaned"); } set { Set("FlyoutIsExpaned", value); } }
    }
}
