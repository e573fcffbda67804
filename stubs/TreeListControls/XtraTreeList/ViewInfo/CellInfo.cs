// Stand-in for the tree-list/editor control suite: the layout of one cell on screen.
using System.Drawing;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class CellInfo
    {
        public CellInfo(Rectangle bounds)
        {
            Bounds = bounds;
        }

        public Rectangle Bounds { get; private set; }
    }
}
