// Stand-in for the tree-list/editor control suite: painting of a tooltip by its owner.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipControllerCustomDrawEventArgs : EventArgs
    {
        public ToolTipControllerCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, ToolTipControllerShowEventArgs showInfo)
        {
            Cache = cache;
            Bounds = bounds;
            ShowInfo = showInfo;
        }

        public GraphicsCache Cache { get; private set; }
        public Rectangle Bounds { get; private set; }
        public ToolTipControllerShowEventArgs ShowInfo { get; private set; }
        public bool Handled { get; set; }
    }
}
