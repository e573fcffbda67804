// Stand-in for the ribbon library: an item laid out by the flow ribbon.

namespace Autodesk.Ribbon.FlowRibbon
{
    public interface IFlowRibbonItem
    {
        FlowRibbonItem FlowItem { get; }
    }
}
