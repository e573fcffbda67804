// Stand-in for the ribbon library: how the ribbon shows its panels.

namespace Autodesk.Ribbon.FlowRibbon
{
    public enum RibbonAppearance
    {
        Normal,
        Minimized
    }
}
