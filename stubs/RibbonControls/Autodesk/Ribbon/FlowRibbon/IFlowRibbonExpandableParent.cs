// Stand-in for the ribbon library: an item whose drop-down can be expanded into the panel.

namespace Autodesk.Ribbon.FlowRibbon
{
    public interface IFlowRibbonExpandableParent
    {
        bool FlyoutIsExpaned { get; set; }
    }
}
