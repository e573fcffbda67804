/*
 * Implements the draggable splitter bar between the browser tree and the favorites folders.
 * OnDragBegin records where the cursor grabbed the bar. OnDragMove turns each cursor move into a
 * change of the browser's ViewportVariableBottomOffset, clamped between SplitterMinY and
 * SplitterMaxY, and then re-lays out and redraws both trees. OnDragEnd refreshes the browser once
 * more.
 */
#region Using Statements

using System.Drawing;


using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

#endregion Using Statements

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    //! @brief This class is the browser splitter gadget and responds to drags.
    //!
    //! @ingroup FreewayBrowser
    //!
    public class BrowserSplitter : BrowserGadget
    {
        /// <summary>
        /// Cursor Y against which the next move is measured.
        /// </summary>
        private int mOldCursorY;
        /// <summary>
        /// Distance from the splitter's top edge to the cursor at drag start. It is used to
        /// re-anchor mOldCursorY when the bar reaches a limit.
        /// </summary>
        private int mInitialCursorOffset;

        public BrowserSplitter(BrowserTree b) : base(b)
        {
            SetImages(null, Statics.Splitter);
            this.Browser.FrameGadgets.Add(this);
        }

        internal override bool IsDraggable
        {
            get
            {
                return true;
            }
        }

        public override DisplayList GetDrawDisplayList()
        {
            DisplayList draw;
            draw = new DisplayList(this.Browser.Document.ActiveModelSheet.Scene);

            draw.Add(base.GetDrawDisplayList());

            // While the splitter is active, a box filling its extents is drawn over the base image
            // in the active-object colour.
            if (Active)
            {
                Rectangle rect = new Rectangle(Extents.X, Extents.Y, Extents.Width, Extents.Height);
                Triangles square = Shapes.Box2D(rect, Color.Empty, Shapes.ActiveObjectColor);
                DisplayListItem dli = new DisplayListItem(square);
                // SetOpacity is applied to the browser's own DisplayAttributes, which this item
                // then takes as its attributes.
                this.Browser.DisplayAttributes.SetOpacity(Browser.Opacity, 0x98);
                dli.Attributes = Browser.DisplayAttributes;
                draw.Add(dli);
            }

            return draw;
        }

        public override void OnDragBegin(DragEventContext ctx)
        {
            Point cp = ctx.MouseEventContext.MouseEventArgs.Location;
            mOldCursorY = cp.Y;
            mInitialCursorOffset = cp.Y - this.Extents.Y;
        }

        public override void OnDragMove(DragEventContext ctx)
        {
            Point cp = ctx.MouseEventContext.MouseEventArgs.Location;
            // A positive deltaY means the cursor moved up. With the bar at Y 300 and the cursor
            // going from 310 to 304, deltaY is 6 and the proposed top is 294.
            int deltaY = mOldCursorY - cp.Y;

            if (deltaY != 0)
            {
                Point positionOffset = new Point(this.Extents.X, this.Extents.Y - deltaY);

                // At or beyond the minimum, the bar is pinned to SplitterMinY and deltaY becomes
                // the distance actually moved; with the bar at 295, a minimum of 290 and a
                // requested deltaY of 10, it becomes 5. The reference cursor is reset to where it
                // would sit on the pinned bar.
                if (positionOffset.Y <= this.Browser.SplitterMinY)
                {
                    positionOffset.Y = this.Browser.SplitterMinY;
                    mOldCursorY = Browser.SplitterMinY + mInitialCursorOffset;
                    deltaY = Extents.Y - positionOffset.Y;
                    this.Browser.ViewportVariableBottomOffset += deltaY;
                }
                else if (positionOffset.Y >= Browser.SplitterMaxY)
                {
                    // At or beyond the maximum, the bar is pinned to SplitterMaxY and the variable
                    // bottom offset is reset to zero instead of being adjusted.
                    positionOffset.Y = this.Browser.SplitterMaxY;
                    mOldCursorY = Browser.SplitterMaxY + mInitialCursorOffset;
                    deltaY = Extents.Y - positionOffset.Y;
                    this.Browser.ViewportVariableBottomOffset = 0;
                }
                else
                {
                    // Within range, the offset follows the cursor exactly and the current cursor
                    // becomes the new reference.
                    mOldCursorY = cp.Y;
                    this.Browser.ViewportVariableBottomOffset += deltaY;
                }

                // The main tree is refreshed with no shift, while the favorites tree below is
                // shifted by -deltaY before both are redrawn.
                Browser.UpdateTreeBoundingBox(0);
                Browser.ShiftAndRedraw(0);
                Browser.UpdateFramesSlider();
                Browser.ResetBrowserDisplayList();
                
                Browser.BrowserControl.FavoriteFolders.UpdateTreeBoundingBox(-deltaY);
                Browser.BrowserControl.FavoriteFolders.ShiftAndRedraw(-deltaY);
                Browser.BrowserControl.FavoriteFolders.UpdateFramesSlider();
                Browser.BrowserControl.FavoriteFolders.ResetBrowserDisplayList();

                Invalidate();
                Browser.Window.Draw();
            }
        }

        public override void OnDragEnd(DragEventEndContext ctx)
        {
            base.OnDragEnd(ctx);
            // After the drag ends, the bounding box is recomputed once more and the window is
            // redrawn.
            Browser.UpdateTreeBoundingBox(0);
            Invalidate();
            Browser.Window.Draw();
        }
    }
}
