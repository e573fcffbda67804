/*
 * Keeps a heads-up display trailing the mouse. While the behavior is active, each mouse move that
 * lands outside the display's bounds (widened by the shift margins) slides the display so the
 * cursor ends up the shift distance outside the edge it crossed, and then the document is redrawn.
 * Begin subscribes to the application's mouse-move event and End unsubscribes, so the display only
 * follows the cursor between those two calls.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Behaviors
{
    public class FollowCursorBehavior : HeadsUpDisplayBehavior
    {
        /// <summary>
        /// Horizontal and vertical margins, in the same coordinates as the display bounds: the
        /// cursor may go this far past an edge before the display moves, and it is kept this far
        /// outside after a move.
        /// </summary>
        private int mXshift;
        private int mYshift;

        public FollowCursorBehavior(HeadsUpDisplay hud, int xShift, int yShift)
            :base(hud)
        {
            mXshift = xShift;
            mYshift = yShift;
        }

        public override void Begin()
        {
            Autodesk.Catalyst.Components.Framework.Events.MouseEvents mouseEvents = HeadsUpDisplay.Application.EventManager.MouseEvents;
            mouseEvents.OnMouseEventMove += new MouseEventContextHandler(MouseEvents_OnMouseEventMove);
            base.Begin();
        }

        public override void End()
        {
            base.End();
            Autodesk.Catalyst.Components.Framework.Events.MouseEvents mouseEvents = HeadsUpDisplay.Application.EventManager.MouseEvents;
            // A new delegate for the same target and method counts as equal in C#, so this removes
            // the handler added in Begin.
            mouseEvents.OnMouseEventMove -= new MouseEventContextHandler(MouseEvents_OnMouseEventMove);
        }
        /// <summary>
        /// The priority is the largest value a byte can hold.
        /// </summary>
        [EventHandlerPriority(byte.MaxValue)]
        void MouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            if (HeadsUpDisplay.IsShowing())
            {
                Point pt = context.MouseEventArgs.Location;
                // The margins extend the region only to the left and top, because the width and
                // height grow by exactly the shift. Example: bounds (100,100,200,50) with both
                // shifts 10 gives region (90,90,210,60), covering x 90 to 300 and y 90 to 150.
                Rectangle region = new Rectangle(HeadsUpDisplay.Bounds.X - mXshift, HeadsUpDisplay.Bounds.Y - mYshift, HeadsUpDisplay.Bounds.Width + mXshift, HeadsUpDisplay.Bounds.Height + mYshift);
                if (!region.Contains(pt))
                {
                    Point locationPt = new Point(HeadsUpDisplay.Bounds.Left, HeadsUpDisplay.Bounds.Top);
                    if (pt.X > HeadsUpDisplay.Bounds.X)
                    {
                        if (pt.X > HeadsUpDisplay.Bounds.Right)
                        {
                            if (Math.Abs(pt.X - HeadsUpDisplay.Bounds.Right) > mXshift)
                            {
                                // With the example bounds and a cursor at x 320: 320 - 300 = 20 >
                                // 10, so the offset is 320 - 300 - 10 = 10. Left moves to 110 and
                                // Right to 310, which leaves the cursor 10 past the new right
                                // edge.
                                locationPt.Offset(pt.X - HeadsUpDisplay.Bounds.Right - mXshift, 0);
                            }
                        }
                    }
                    else if (pt.X < HeadsUpDisplay.Bounds.Left)
                    {
                        if (Math.Abs(pt.X - HeadsUpDisplay.Bounds.Left) > mXshift)
                        {
                            // Mirror of the right-edge case. A cursor at x 80 gives 80 - 100 + 10
                            // = -10, so Left becomes 90 and the cursor sits 10 to its left.
                            locationPt.Offset(pt.X - HeadsUpDisplay.Bounds.Left + mXshift, 0);
                        }
                    }
                    if (pt.Y > HeadsUpDisplay.Bounds.Y)
                    {
                        if (pt.Y > HeadsUpDisplay.Bounds.Bottom)
                        {
                            if (Math.Abs(pt.Y - HeadsUpDisplay.Bounds.Bottom) > mYshift)
                            {
                                locationPt.Offset(0, pt.Y - HeadsUpDisplay.Bounds.Bottom - mYshift);
                            }
                        }
                    }
                    else if (pt.Y < HeadsUpDisplay.Bounds.Top)
                    {
                        if (Math.Abs(pt.Y - HeadsUpDisplay.Bounds.Top) > mYshift)
                        {
                            locationPt.Offset(0, pt.Y - HeadsUpDisplay.Bounds.Top + mYshift);
                        }
                    }

                    // The position is reassigned and the document redrawn whenever the cursor is
                    // outside the region, even when neither axis produced an offset.
                    HeadsUpDisplay.Bounds = new Rectangle(locationPt, HeadsUpDisplay.Bounds.Size);
                    HeadsUpDisplay.Document.Draw();                    
                }
            }
        }
    }
}
