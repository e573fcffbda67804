// Stand-in for the ribbon library: what a context menu was opened on.

namespace Autodesk.Windows
{
    public enum RibbonContextMenuTarget
    {
        Ribbon,
        Tab,
        Panel,
        Item
    }
}
