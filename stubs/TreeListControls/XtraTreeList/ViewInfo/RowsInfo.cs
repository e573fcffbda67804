// Stand-in for the tree-list/editor control suite: the layout of the rows on screen.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowsInfo
    {
        private readonly TreeList m_treeList;

        public RowsInfo(TreeList treeList) { m_treeList = treeList; }

        /// <summary>The row of a node scrolled into view, else null.</summary>
        public RowInfo this[TreeListNode node]
        {
            get
            {
                int row = m_treeList.GetVisibleIndexByNode(node) - m_treeList.TopVisibleNodeIndex;
                if (node == null || row < 0 || row >= m_treeList.ViewInfo.VisibleRowCount + 1)
                    return null;
                return new RowInfo(m_treeList, node, m_treeList.HeaderHeight + row * m_treeList.RowHeight);
            }
        }
    }
}
