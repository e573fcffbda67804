// Stand-in for the tree-list/editor control suite: a toolbar or menu item was used.
using System;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
    }
}
