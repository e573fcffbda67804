// Stand-in for the tree-list/editor control suite: the layout of one cell on screen.
using System.Drawing;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class CellInfo
    {
        public CellInfo(TreeListColumn column, Rectangle bounds)
        {
            Column = column;
            Bounds = bounds;
        }

        public TreeListColumn Column { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
}
