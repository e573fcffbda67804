// Stand-in for the ribbon library: the context menu being opened and the item it was opened on.
using System;
using System.Windows.Controls;

namespace Autodesk.Windows
{
    public class RibbonContextMenuEventArgs : EventArgs
    {
        public RibbonContextMenuEventArgs(ContextMenu contextMenu, RibbonContextMenuTarget target, RibbonItem item)
        {
            ContextMenu = contextMenu;
            Target = target;
            Item = item;
        }

        public ContextMenu ContextMenu { get; private set; }
        public RibbonContextMenuTarget Target { get; private set; }
        public RibbonItem Item { get; private set; }
    }
}
