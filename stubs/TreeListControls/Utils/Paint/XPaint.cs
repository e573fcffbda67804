// Stand-in for the tree-list/editor control suite: the painter the controls draw through.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Paint
{
    public class XPaint
    {
        private static readonly XPaint graphics = new XPaint();

        public static XPaint Graphics { get { return graphics; } }

        /// <summary>Asks for GDI text drawing; this replacement draws all text one way, so nothing changes.</summary>
        public static void ForceTextRenderPaint() { }

        public void FillRectangle(System.Drawing.Graphics g, Brush brush, Rectangle r) { g.FillRectangle(brush, r); }

        public void DrawRectangle(System.Drawing.Graphics g, Pen pen, Rectangle r)
        {
            g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
        }

        public void DrawFocusRectangle(System.Drawing.Graphics g, Rectangle r, Color foreColor, Color backColor)
        {
            ControlPaint.DrawFocusRectangle(g, r, foreColor, backColor);
        }
    }
}
