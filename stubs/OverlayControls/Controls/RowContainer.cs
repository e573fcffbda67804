// Stand-in for the framework's overlay controls: a control holding other controls side by side in one row.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class RowContainer : Control
    {
        public RowContainer(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        private readonly List<Control> mControls = new List<Control>();

        public void Add(Control control)
        {
            mControls.Add(control);
        }

        /// <summary>The row's place; its controls are put side by side from its corner, and it is as wide
        /// as they are together and as high as the highest.</summary>
        public override Rectangle Extents
        {
            get
            {
                Point location = base.Extents.Location;
                Size size = Size.Empty;
                foreach (Control control in mControls)
                {
                    control.Extents = new Rectangle(new Point(location.X + size.Width, location.Y), control.Extents.Size);
                    size.Width += control.Extents.Width;
                    size.Height = System.Math.Max(size.Height, control.Extents.Height);
                }
                return new Rectangle(location, size);
            }
            set { base.Extents = value; }
        }

        public override bool ItemHitTest(Point point)
        {
            return false;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            foreach (Control control in mControls)
                control.Draw(context);
        }
    }
}
