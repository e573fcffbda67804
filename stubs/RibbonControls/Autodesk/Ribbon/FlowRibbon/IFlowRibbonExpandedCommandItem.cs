// Stand-in for the ribbon library: an item that can stand in a panel as part of its parent's expanded drop-down.
using Autodesk.Windows;

namespace Autodesk.Ribbon.FlowRibbon
{
    public interface IFlowRibbonExpandedCommandItem
    {
        bool IsExpandedItem { get; }
        RibbonItem ParentItem { get; }
        RibbonItem ExpandedItem { get; }
    }
}
