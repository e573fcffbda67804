// Stand-in for the framework's overlay controls: the controls of a window, in order, laid out in rows
// inside the view's extents.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class ControlView : IEnumerable<Control>
    {
        private readonly List<Control> mControls = new List<Control>();

        public ControlViewLayout Layout { get; set; }

        public Rectangle Extents { get; set; }

        /// <summary>The rows shown at once before the view scrolls.</summary>
        public int MaximumVisibleRows { get; set; }

        /// <summary>The rows the controls take (one a control).</summary>
        public int TotalRows
        {
            get { return mControls.Count; }
        }

        public void Add(Control control)
        {
            mControls.Add(control);
        }

        public void AddFirst(Control control)
        {
            mControls.Insert(0, control);
        }

        public bool Remove(Control control)
        {
            return mControls.Remove(control);
        }

        public void Clear()
        {
            mControls.Clear();
        }

        public IEnumerator<Control> GetEnumerator()
        {
            return mControls.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>Places the controls one under the other from the view's corner, each as high as it is.</summary>
        public Size PerformLayout()
        {
            Point location = Extents.Location;
            Size size = Size.Empty;
            foreach (Control control in mControls)
            {
                if (control == null)
                    continue;
                control.Extents = new Rectangle(location, control.Extents.Size);
                location.Offset(0, control.Extents.Height);
                size.Width = System.Math.Max(size.Width, control.Extents.Width);
                size.Height += control.Extents.Height;
            }
            return size;
        }
    }
}
