// Stand-in for the tree-list/editor control suite: DXMouseEventArgs.
using System;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Mouse arguments with a Handled flag; controls stop their own processing when it is set.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}
