// Stand-in for the tree-list/editor control suite: the result of TreeList.CalcHitInfo.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListHitInfo
    {
        public HitInfoType HitInfoType { get; internal set; }
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        /// <summary>The cell (or column header) under the point.</summary>
        public Rectangle Bounds { get; internal set; }
    }
}
