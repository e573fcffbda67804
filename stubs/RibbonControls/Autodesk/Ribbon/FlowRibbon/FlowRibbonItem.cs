// Stand-in for the ribbon library: the flow layout's record of an item: the item, and its placeholder while it is moved out
// of the main panel.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public class FlowRibbonItem
    {
        public FlowRibbonItem(RibbonItem hostedRibbonItem)
        {
            HostedRibbonItem = hostedRibbonItem;
        }

        public RibbonItem HostedRibbonItem { get; private set; }
        public FlowRibbonPlaceHolder PlaceHolder { get; internal set; }
    }
}
