// Stand-in for the ribbon library: how the ribbon hides itself.

namespace Autodesk.Internal.Windows
{
    public enum RibbonAutoHideMode
    {
        Disabled,
        Enabled,
        None = Disabled,
        All,
        SIMPLE_COLLAPSE_TO_TAB_SETTING
    }
}
