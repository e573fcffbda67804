using System;
using CCUtility = Autodesk.Catalyst.Components.Core.Utility;
using CCMath = Autodesk.Catalyst.Components.Core.Math;
using CMObjects = Autodesk.Catalyst.Components.Model.Objects;
using CFObjects = Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Behaviors
{
    /// <summary>
    /// This behavior turns on a HUD temporarily when the corsor is within a hot region while hovered.
    /// </summary>
    public class ShowOnCursorHoverBehavior : CFObjects.HeadsUpDisplayBehavior
    {
        /// <summary>
        /// Offset from the cursor to the HUD's top-left corner in client pixels, applied when the
        /// HUD is placed.
        /// </summary>
        protected int mXshift;   // pixels
        protected int mYshift;   // pixels
        /// <summary>
        /// Margin added on every side of the HUD bounds before the dismiss test.
        /// </summary>
        protected int mDismissBuffer;   // pixels
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread's message loop.
        /// </summary>
        private Timer mTimer = new Timer();

        /// <summary>
        /// Shows the HUD through ITemporaryHide after the cursor hovers for 250 ms. Hides it again
        /// when the cursor leaves the HUD bounds grown by the dismiss buffer and by the shift.
        /// </summary>
        public ShowOnCursorHoverBehavior(CFObjects.HeadsUpDisplay hud, int xShift, int yShift, int dismissBuffer) : base(hud) 
        {
            this.mXshift = xShift;
            this.mYshift = yShift;
            this.mDismissBuffer = dismissBuffer;

            // Set the timer interval
            mTimer.Interval = 250;
        }

        public override void Begin()
        {
            MouseEvents mouseEvents = this.HeadsUpDisplay.Application.EventManager.MouseEvents;
            mouseEvents.OnMouseEventHoverBegin += MouseEvents_OnMouseEventHoverBegin;
            mouseEvents.OnMouseEventMove += MouseEvents_OnMouseEventMove;

            // Tick is wired in Begin and removed in End. Removing with a new EventHandler works
            // because delegates compare equal by target and method.
            mTimer.Tick += new EventHandler(mTimer_Tick);

            base.Begin();
        }

        public override void End()
        {
            // Unlike Begin, the base runs first here and the handlers are detached after it.
            base.End();

            MouseEvents mouseEvents = this.HeadsUpDisplay.Application.EventManager.MouseEvents;
            mouseEvents.OnMouseEventHoverBegin -= MouseEvents_OnMouseEventHoverBegin;
            mouseEvents.OnMouseEventMove -= MouseEvents_OnMouseEventMove;

            mTimer.Tick -= new EventHandler(mTimer_Tick);
        }

        [EventHandlerPriority((byte)255)]
        private void MouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            if (this.HeadsUpDisplay.IsShowing() == true)
            {
                // Figure out where the cursor is, the cursor is the *real* mouse position
                Point cursorPoint = context.MouseEventArgs.Location;

                // Figure out if the point is inside the temporary display area
                // Unfortunately a bottom buffer needs to be added on to the flyout rectangle.
                // The problem it is the HUD is a small rectangle that doesn't include the measurement aspects of it.
                // We need to add a bottom buffer (mYshift) the size of the full control.
                Rectangle rect = new Rectangle(this.HeadsUpDisplay.Bounds.Location, this.HeadsUpDisplay.Bounds.Size);
                rect.Inflate(mDismissBuffer, mDismissBuffer);
                // Extends the region left and up by the shift, back towards the cursor the HUD was
                // placed from. Bounds (100,100,50,20), buffer 5 and shift (10,30) give
                // (95,95,60,30), then (85,65,70,60). Contains excludes the right and bottom edges.
                Rectangle rectPlusBuffer = new Rectangle(rect.X - mXshift, rect.Y - mYshift, rect.Width + mXshift , rect.Height + mYshift);
                if (rectPlusBuffer.Contains(cursorPoint) == false)
                {
                    ITemporaryHide temporaryHide = this.HeadsUpDisplay as ITemporaryHide;
                    if (temporaryHide != null)
                    {
                        if (temporaryHide.Visible == true)
                        {
                            // Redraws only when visibility actually changes, not on every move.
                            temporaryHide.Visible = false;
                            HeadsUpDisplay.Document.Draw();
                        }
                    }



                }
                else
                {
                    ITemporaryHide temporaryHide = this.HeadsUpDisplay as ITemporaryHide;
                    if (temporaryHide != null)
                    {
                        if (temporaryHide.Visible == true)
                        {
                            // The cursor is still inside the region but display is no longer
                            // allowed, so the HUD is hidden.
                            if (temporaryHide.IsDisplayAllowed == false)
                            {
                                temporaryHide.Visible = false;
                                HeadsUpDisplay.Document.Draw();
                            }
                        }

                    }

                }

            }
        }

        [EventHandlerPriority((byte)192)]    
        private void MouseEvents_OnMouseEventHoverBegin(MouseEventContext context)
        {
            if (this.HeadsUpDisplay.IsShowing() == true)
            {
                // Check the hud
                ITemporaryHide temporaryHide = this.HeadsUpDisplay as ITemporaryHide;
                if (temporaryHide != null)
                {
                    // Only start the timer when it is not visible yet.
                    if (temporaryHide.Visible == false)
                    {
                        mTimer.Start();
                    }
                }
            }
        }

        private void mTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first, so each hover start yields at most one tick.
            mTimer.Stop();
            
            // Window and Document are needed for the placement below. Without them the tick does
            // nothing.
            if (HeadsUpDisplay != null && HeadsUpDisplay.Window != null && HeadsUpDisplay.Document != null)
            {
                ITemporaryHide temporaryHide = this.HeadsUpDisplay as ITemporaryHide;
                if (temporaryHide != null)
                {
                    
                    if(temporaryHide.IsDisplayAllowed == true)
                    {
                    
                    // Case 62738: The IsDisplayAllowed function needs to be deferred to the last possible time because based
                    // on where the cursor is and where the HUD appears, the application behavior change where this HUD gets displayed.
                    // So we need to set the location of the HUD before IsDisplayAllow gets called in the Visible,==true
                    // MouseEvents_OnMouseEventHoverBegin function call.

                        Point point = Cursor.Position;
                        // Cursor.Position is in screen coordinates and is converted to MDI child
                        // client coordinates before the shift. A client point (200,150) with shift
                        // (10,30) places the HUD at (210,180) with its size unchanged.
                        Point windowPoint = HeadsUpDisplay.Window.MDIChild.PointToClientWindow(point);
                        windowPoint.Offset(mXshift, mYshift);
                        HeadsUpDisplay.Bounds = new Rectangle(windowPoint, HeadsUpDisplay.Bounds.Size);
                        HeadsUpDisplay.Invalidate();

                        // Only change views.
                        // Calling this.HeadsUpDisplays.Invalidate() will enable the Visibility ==false to work
                        // Testing has shown there is no concern with performance
                        temporaryHide.Visible = true;
                        // Schedules the redraw instead of drawing at once as the move handler
                        // does.
                        HeadsUpDisplay.Document.DrawLater();
                    }

                }
 

            }
        }

    }
}
