using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    /// <summary>
    /// While the glyph's fly-out is open and the cursor is on it (or within the margin of it), the
    /// glyph stays opaque.
    /// </summary>
    public class SelOtherGlyphFadeBehavior : HeadsUpDisplayBehavior
    {
        private HeadsUpDisplay mFlyout;
        private int mMargin;

        public SelOtherGlyphFadeBehavior(SelOtherGlyph glyph, HeadsUpDisplay flyout, int margin)
            : base(glyph)
        {
            mFlyout = flyout;
            mMargin = margin;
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
            if (mFlyout != null && mFlyout.IsShowing()
                && SelOtherDismissBehavior.Distance(mFlyout.Bounds, context.MouseEventArgs.Location) <= mMargin)
            {
                HeadsUpDisplay.Opacity = 1.0f;
            }
        }
    }
}
