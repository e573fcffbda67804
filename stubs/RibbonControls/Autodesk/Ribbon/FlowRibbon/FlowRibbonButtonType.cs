// Stand-in for the ribbon library: the kinds of buttons the flow ribbon lays out.

namespace Autodesk.Ribbon.FlowRibbon
{
    public enum FlowRibbonButtonType
    {
        FLOW,
        LIST,
        LABELED
    }
}
