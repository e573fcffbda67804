// Stand-in for the tree-list/editor control suite: placement helpers.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public static class ControlUtils
    {
        /// <summary>Moves a window of that size at that point so it lies on the screen that holds the point.</summary>
        public static Point CalcLocation(Point location, Point screenPoint, Size size)
        {
            Rectangle area = Screen.FromPoint(screenPoint).WorkingArea;
            int x = System.Math.Max(area.Left, System.Math.Min(location.X, area.Right - size.Width));
            int y = System.Math.Max(area.Top, System.Math.Min(location.Y, area.Bottom - size.Height));
            return new Point(x, y);
        }
    }
}
