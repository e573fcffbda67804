// Stand-in for the tree-list/editor control suite: TreeListMenuItemClickEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void TreeListMenuItemClickEventHandler(object sender, TreeListMenuItemClickEventArgs e);
}
