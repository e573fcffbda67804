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
    public class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, bool focused)
            : base(cache, bounds, appearance)
        {
            Node = node; Column = column; Focused = focused;
            CellText = node.GetDisplayText(column);
            EditViewInfo = new DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo(bounds);
        }
        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public string CellText { get; set; }
        public bool Focused { get; private set; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditViewInfo { get; private set; }
    }
}
