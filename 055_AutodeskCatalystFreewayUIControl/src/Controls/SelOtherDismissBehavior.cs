using System.Drawing;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    /// <summary>
    /// Hides the select-other glyph once the cursor moves farther than the buffer from the glyph and
    /// from its open fly-out.
    /// </summary>
    public class SelOtherDismissBehavior : HeadsUpDisplayBehavior
    {
        private HeadsUpDisplay mFlyout;
        private int mBuffer;

        public SelOtherDismissBehavior(SelOtherGlyph glyph, HeadsUpDisplay flyout, int buffer)
            : base(glyph)
        {
            mFlyout = flyout;
            mBuffer = buffer;
        }

        public override void Begin()
        {
            HeadsUpDisplay.Application.EventManager.MouseEvents.OnMouseEventMove += MouseEvents_OnMouseEventMove;
        }

        public override void End()
        {
            HeadsUpDisplay.Application.EventManager.MouseEvents.OnMouseEventMove -= MouseEvents_OnMouseEventMove;
        }

        private void MouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            Point cursor = context.MouseEventArgs.Location;
            bool nearFlyout = mFlyout != null && mFlyout.IsShowing() && Distance(mFlyout.Bounds, cursor) <= mBuffer;
            if (Distance(HeadsUpDisplay.Bounds, cursor) > mBuffer && !nearFlyout)
            {
                HeadsUpDisplay.Hide();
            }
        }

        /// <summary>
        /// How far the point lies outside the rectangle (0 inside).
        /// </summary>
        internal static double Distance(Rectangle bounds, Point point)
        {
            int dx = System.Math.Max(System.Math.Max(bounds.Left - point.X, 0), point.X - bounds.Right);
            int dy = System.Math.Max(System.Math.Max(bounds.Top - point.Y, 0), point.Y - bounds.Bottom);
            return System.Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
