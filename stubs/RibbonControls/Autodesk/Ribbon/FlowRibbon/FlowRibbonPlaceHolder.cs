// Stand-in for the ribbon library: the place of an item that was moved out of the main panel.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonPlaceHolder : RibbonItem
    {
        public FlowRibbonPlaceHolder(FlowRibbonItem actualFlowItem)
        {
            ActualFlowItem = actualFlowItem;
            ActualRibbonItemSize = actualFlowItem.HostedRibbonItem.Size;
            actualFlowItem.PlaceHolder = this;
        }

        public FlowRibbonItem ActualFlowItem { get; private set; }
        public RibbonItemSize ActualRibbonItemSize { get; private set; }
    }
}
