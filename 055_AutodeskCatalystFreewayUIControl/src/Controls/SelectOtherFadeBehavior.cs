using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    /// <summary>
    /// While no fly-out of the glyph is open, the glyph fades as the cursor moves away: opaque on it,
    /// clear at the buffer's distance, where the dismiss behaviour hides it.
    /// </summary>
    public class SelectOtherFadeBehavior : HeadsUpDisplayBehavior
    {
        private uint mBuffer;

        public SelectOtherFadeBehavior(SelOtherGlyph glyph, uint buffer)
            : base(glyph)
        {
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
            if (!HeadsUpDisplay.IsShowing() || HeadsUpDisplay.HasChildren() || mBuffer == 0)
            {
                return;
            }
            double distance = SelOtherDismissBehavior.Distance(HeadsUpDisplay.Bounds, context.MouseEventArgs.Location);
            HeadsUpDisplay.Opacity = (float)System.Math.Max(0.0, 1.0 - distance / mBuffer);
        }
    }
}
