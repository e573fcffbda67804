// Stand-in for the tree-list/editor control suite: the computed layout of a tree list.
using System.Drawing;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListViewInfo
    {
        private readonly TreeList m_treeList;

        public TreeListViewInfo(TreeList treeList)
        {
            m_treeList = treeList;
            RowsInfo = new RowsInfo(treeList);
            ViewRects = new ViewRects(treeList);
        }

        public RowsInfo RowsInfo { get; private set; }
        public ViewRects ViewRects { get; private set; }

        /// <summary>How many whole rows fit below the column headers.</summary>
        public int VisibleRowCount
        {
            get { return System.Math.Max((m_treeList.ClientSize.Height - m_treeList.HeaderHeight) / m_treeList.RowHeight, 0); }
        }

        public int GetColumnPanelHeight() { return m_treeList.HeaderHeight; }
    }
}
