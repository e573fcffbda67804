// Stand-in for the tree-list/editor control suite: the object of a tooltip showing a clipped cell text.
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListCellToolTipInfo
    {
        public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
    }
}
