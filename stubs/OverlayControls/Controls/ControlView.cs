// Stand-in for the framework's overlay controls: the controls of a window, in order, laid out in rows
// inside the view's extents.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class ControlView : Control, IEnumerable<Control>
    {
        private readonly List<Control> mControls = new List<Control>();

        public ControlView()
            : base(null)
        {
        }

        /// <summary>A view of the display's controls, itself an item of the display.</summary>
        public ControlView(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        /// <summary>The columns and rows the view may hold.</summary>
        public int MaximumTotalColumns { get; set; }

        public int MaximumTotalRows { get; set; }

        public void SetLocation(Point location)
        {
            Extents = new Rectangle(location, Extents.Size);
        }

        /// <summary>Moves the view and its controls by the offset.</summary>
        public void Offset(Point offset)
        {
            Rectangle extents = Extents;
            extents.Offset(offset);
            Extents = extents;
            foreach (Control control in mControls)
            {
                Rectangle controlExtents = control.Extents;
                controlExtents.Offset(offset);
                control.Extents = controlExtents;
            }
        }

        /// <summary>Puts the control after the given one (at the end when that one is not in the view).</summary>
        public void AddAfter(Control previous, Control control)
        {
            int index = mControls.IndexOf(previous);
            mControls.Insert(index < 0 ? mControls.Count : index + 1, control);
        }

        /// <summary>The control at the point, or null.</summary>
        public Control HitTest(Point point)
        {
            foreach (Control control in mControls)
                if (control != null && control.ItemHitTest(point))
                    return control;
            return null;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            foreach (Control control in mControls)
                if (control != null)
                    control.Draw(context);
        }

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
