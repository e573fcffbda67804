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
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(TreeListMenu menu, Point point) { Menu = menu; Point = point; Allow = true; }
        public TreeListMenu Menu { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }
}
