// Stand-in for the tree-list/editor control suite: the layout of one row on screen.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        private readonly TreeList m_treeList;

        public RowInfo(TreeList treeList, TreeListNode node, int top)
        {
            m_treeList = treeList;
            Node = node;
            Bounds = new Rectangle(0, top, treeList.ClientSize.Width, treeList.RowHeight);
        }

        public TreeListNode Node { get; private set; }
        public Rectangle Bounds { get; private set; }

        /// <summary>The cell of a shown column, else null.</summary>
        public CellInfo this[TreeListColumn column]
        {
            get
            {
                if (column == null || column.VisibleIndex < 0)
                    return null;
                Rectangle cell = m_treeList.GetCellRectangle(Node, column);
                return new CellInfo(new Rectangle(cell.X, Bounds.Y, cell.Width, Bounds.Height));
            }
        }
    }
}
