// Stand-in for the tree-list/editor control suite: arguments of a tree-list event.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListMenuItemClickEventArgs : EventArgs
    {
        public TreeListMenuItemClickEventArgs(TreeListMenuType menuType, DevExpress.Utils.Menu.DXMenuItem menuItem) { MenuType = menuType; MenuItem = menuItem; }
        public TreeListMenuType MenuType { get; private set; }
        public DevExpress.Utils.Menu.DXMenuItem MenuItem { get; private set; }
    }
}
