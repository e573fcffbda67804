// Stand-in for the ribbon library: a gallery laid out by the flow ribbon.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonGallery : RibbonGallery, IFlowRibbonItem
    {
        FlowRibbonItem m_flowItem;

        public FlowRibbonItem FlowItem { get { return m_flowItem ?? (m_flowItem = new FlowRibbonItem(this)); } }
        public int FlowWidth { get { return Get("FlowWidth", -1); } set { Set("FlowWidth", value); } }
        public int FlowWindowWidth { get { return Get("FlowWindowWidth", -1); } set { Set("FlowWindowWidth", value); } }
    }
}
