// Stand-in for the ribbon library: a handler told when the ribbon's context menu opens and closes.

namespace Autodesk.Windows
{
    public interface IContextMenuHandler
    {
        void RibbonControl_ContextMenuOpened(object sender, RibbonContextMenuEventArgs e);
        void RibbonControl_ContextMenuClosed(object sender, RibbonContextMenuEventArgs e);
    }
}
