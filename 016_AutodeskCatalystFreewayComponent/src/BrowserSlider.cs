using System.Drawing;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// The browser's scroll cursor: dragging it or turning the wheel scrolls the tree by rows.
    /// </summary>
    public class BrowserSlider : BrowserGadget
    {
        private int mOldCursorY;

        public BrowserSlider(BrowserTree b)
            : base(b)
        {
            this.Browser.FrameGadgets.Add(this);
            SetImages(null, Statics.Empty);
            Extents = new Rectangle(0, 0, BrowserTree.msSliderGuideWidth, BrowserTree.msSliderCursorHeight);
        }

        internal override bool IsDraggable
        {
            get { return true; }
        }

        public override void OnDragBegin(DragEventContext ctx)
        {
            mOldCursorY = ctx.MouseEventContext.MouseEventArgs.Location.Y;
        }

        public override void OnDragMove(DragEventContext ctx)
        {
            int y = ctx.MouseEventContext.MouseEventArgs.Location.Y;
            // Moving the cursor down moves the tree up, a row at a time.
            ScrollRows((mOldCursorY - y) / BrowserTree.msNodeYOffset);
            if ((mOldCursorY - y) / BrowserTree.msNodeYOffset != 0)
                mOldCursorY = y;
        }

        public override void OnMouseWheel(MouseEventContext ctx)
        {
            // One wheel notch (120) scrolls one row.
            ScrollRows(ctx.MouseEventArgs.Delta / 120);
        }

        private void ScrollRows(int rows)
        {
            if (rows == 0 || Browser.TopComponent == null)
                return;
            Browser.Scroll(new Point(Browser.TopComponent.GetX(), Browser.TopComponent.BoundingBoxY0 + rows * BrowserTree.msNodeYOffset));
            Browser.ResetExtentsSliderAndRedraw();
        }
    }
}
