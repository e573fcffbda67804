// Stand-in for the ribbon library: how the ribbon hides itself.

namespace Autodesk.Internal.Windows
{
    public enum RibbonAutoHideMode
    {
        Disabled,
        Enabled
    }
}
