// Stand-in for the tree-list/editor control suite: the areas of a tree list.
namespace DevExpress.XtraTreeList.ViewInfo
{
    public class ViewRects
    {
        private readonly TreeList m_treeList;

        public ViewRects(TreeList treeList) { m_treeList = treeList; }

        /// <summary>Width the column headers can use (client width less the row indicator).</summary>
        public int ColumnPanelWidth { get { return m_treeList.ClientSize.Width - m_treeList.IndicatorWidth; } }
    }
}
