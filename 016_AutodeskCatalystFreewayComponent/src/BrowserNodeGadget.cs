/*
 * Draws a browser tree node's icon gadget and handles its mouse input: hover repaint, click
 * selection with Shift ranges among siblings, context menu, activation on double click, and drag
 * and drop. The draw path builds a display list from a background frame coloured by the node's
 * state, an optional hover frame, then the base gadget's items. A drag runs OnDragBegin, which
 * cuts the node and builds a sprite and caption copy, then OnDragMove, which asks the control's
 * BrowserDragDrop for target and position and publishes an overlay through
 * Browser.DragDisplayList, then OnDragEnd, which pastes at the target and clears the overlay. The
 * Shift anchor and the current range live on the Browser, so they are shared across its gadgets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using System.Drawing;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Display.Renderer;
using Names = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.Names;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public abstract class BrowserNodeGadget : BrowserGadget, System.IDisposable
    {
        private BrowserNode mBrowserNode;

        private Point mLastDragLocation = Point.Empty;

        /// <summary>
        /// Copy of the type gadget's default image, made in OnDragBegin and moved to follow the
        /// cursor; Dispose releases it.
        /// </summary>
        private ImageSprite mDragSprite;

        /// <summary>
        /// Copy of the node's caption text, drawn to the right of the drag sprite.
        /// </summary>
        private Caption mDragText;

        /// <summary>
        /// This box, the two display items below it and the drag list are rebuilt from scratch on
        /// every OnDragMove.
        /// </summary>
        private Triangles mDragHlite;

        private DisplayListItem mDragItem;

        private DisplayListItem mBoxItem;

        private DisplayList mDragDL;

        /// <summary>
        /// Offset from the cursor to the type gadget's top-left corner, taken at drag begin so the
        /// dragged copy keeps the same grab point.
        /// </summary>
        private int mOffX;

        private int mOffY;

        /// <summary>
        /// Set by OnDragBegin and cleared by OnDragEnd; OnDragMove does nothing without it, and
        /// hover expansion runs only while it is set.
        /// </summary>
        private bool mbDraggingTheNode;
        #region constructors
        //-------------------
        public BrowserNodeGadget(BrowserNode bn)
            : base(bn.Browser)
        {
            mBrowserNode = bn;
        }
        #endregion

        #region public properties
        //-------------------
        public BrowserNode BrowserNode
        {
            get
            {
                return mBrowserNode;
            }
        }

        /// <summary>
        /// Draggability is decided by the node, so every gadget of one node answers the same.
        /// </summary>
        internal override bool IsDraggable
        {
            get
            {
                return BrowserNode.IsDraggable;
            }
        }
        #endregion

        #region public methods
        //--------------
        public virtual void AddToWindow(ref Point point)
        {
            // The position is set before the display list reset, so the next draw already has the
            // new gadget in place.
            Browser.NodeGadgets.Add(this);

            SetPosition(point);

            Browser.ResetBrowserDisplayList();
        }

        public void RemoveFromWindow()
        {
            // Unlike AddToWindow, this does not reset the browser display list.
            Browser.NodeGadgets.Remove(this);
        }

        public override DisplayList GetDrawDisplayList()
        {
            DisplayList dl = new DisplayList(Browser.Document.ActiveModelSheet.Scene);

            // Only the node's first gadget paints the background, so a node with several gadgets
            // gets one frame; an empty BackgroundBox turns it off. The active state is checked
            // first, then selected, then preselected, then the plain state.
            if (this == this.BrowserNode.Gadgets.First.Value && BrowserNode.BackgroundBox != Rectangle.Empty)
            {
                bool isActivated = false;
                if (BrowserNode.HasActiveObject)
                {
                    Color bColor = Shapes.TransparentColor(Shapes.ActivatedBackgroundColor, 1.0f);
                    Color outlineColor = Shapes.TransparentColor(Shapes.SelectedNodeOutlineColor, 1.0f);
                    Color fadingColor = Shapes.TransparentColor(Shapes.NodeOutlineFadingColor, 1.0f);
                    var box = Shapes.NodeFrameBox(BrowserNode.BackgroundBox, bColor, outlineColor, fadingColor);
                    DisplayListItem dli = new DisplayListItem(box);
                    dli.Attributes = Browser.DisplayAttributes;
                    dl.Add(dli);

                }
                else if (BrowserNode.HasObjectSelected)
                {

                    Color bColor = Shapes.TransparentColor(Shapes.SelectedBackgroundColor, 1.0f);
                    Color outlineColor = Shapes.TransparentColor(Shapes.SelectedNodeOutlineColor, 1.0f);
                    Color fadingColor = Shapes.TransparentColor(Shapes.NodeOutlineFadingColor, 1.0f);
                    var box = Shapes.NodeFrameBox(BrowserNode.BackgroundBox, bColor, outlineColor, fadingColor);
                    DisplayListItem dli = new DisplayListItem(box);
                    dli.Attributes = Browser.DisplayAttributes;
                    dl.Add(dli);

                }
                else if (BrowserNode.HasObjectPreSelected)
                {
                    Color bColor = Shapes.TransparentColor(Shapes.PreSelectedBackgroundColor, 1.0f);
                    Color outlineColor = Shapes.TransparentColor(Shapes.NodeOutlineColor, 1.0f);
                    Color fadingColor = Shapes.TransparentColor(Shapes.NodeOutlineFadingColor, 1.0f);
                    var box = Shapes.NodeFrameBox(BrowserNode.BackgroundBox, bColor, outlineColor, fadingColor);
                    DisplayListItem dli = new DisplayListItem(box);
                    dli.Attributes = Browser.DisplayAttributes;
                    dl.Add(dli);
                }
                else
                {
                    // isActivated is set only in this plain-state branch, so the child-selection
                    // pattern is drawn only over a plain background. This branch passes
                    // sqrt(Browser.Opacity), so 0.25 becomes 0.5, where the highlighted states
                    // pass 1.0.
                    isActivated = true;
                    Color bColor = Shapes.TransparentColor(Shapes.NodeBackgroundColor, (float)Math.Sqrt(Browser.Opacity));
                    Color outlineColor = Shapes.TransparentColor(Shapes.NodeOutlineColor, (float)Math.Sqrt(Browser.Opacity));
                    Color fadingColor = Shapes.TransparentColor(Shapes.NodeOutlineFadingColor, (float)Math.Sqrt(Browser.Opacity));
                    var box = Shapes.NodeFrameBox(BrowserNode.BackgroundBox, bColor, outlineColor, fadingColor);
                    DisplayListItem dli = new DisplayListItem(box);
                    dli.Attributes = Browser.DisplayAttributes;
                    dl.Add(dli);
                }

                if (BrowserNode.HasChildSelected)
                {
                    if (isActivated)
                    {
                        Bitmap img = Autodesk.Catalyst.Components.OverlayControls.PlugIn.Statics.IndirectSelectionFromChild;

                        // The pattern strip is inset by diff on each side: a 200-wide box gives a
                        // 196-wide strip starting at X + 2 and raised by diff / 2 = 1.
                        int diff = 2;
                        int width = BrowserNode.BackgroundBox.Width - 2 * diff;

                        Bitmap patImg = Singletons.ImageCacheManager.GetPatternedBitmap(img, new Size(width, img.Height));

                        ImageSprite isprite = new ImageSprite(GlobalStorageProvider.Instance, patImg);
                        isprite.Extents = new Rectangle(BrowserNode.BackgroundBox.X + diff,
                                                       BrowserNode.BackgroundBox.Y - diff / 2,
                                                       width,
                                                       BrowserNode.BackgroundBox.Height);

                        DisplayListItem dli = new DisplayListItem(isprite);

                        dli.Attributes = Browser.DisplayAttributes;

                        dl.Add(dli);
                    }

                }
            }

            // The hover frame is drawn only when Active is set and no highlight image exists. Its
            // rectangle is one pixel wider on each side and one pixel shorter at top and bottom:
            // Extents (10, 20, 16, 16) gives (9, 21, 18, 14).
            if (Active && mImageForHighlight == null)
            {
                Color bColor = Shapes.TransparentColor(Shapes.PreSelectedBackgroundColor, (float)Math.Sqrt(Browser.Opacity));
                Color outlineColor = bColor;
                Color fadingColor = Color.Empty;
                Rectangle ext = Extents;
                Rectangle extInc = new Rectangle(ext.Left - 1, Extents.Top + 1, Extents.Width + 2, Extents.Height - 2);

                var box = Shapes.NodeFrameBox(extInc, bColor, outlineColor, fadingColor);
                DisplayListItem dli = new DisplayListItem(box);
                dli.Attributes = Browser.DisplayAttributes;
                dl.Add(dli);
            }

            // The base gadget's items are appended after the frames.
            dl.Add(base.GetDrawDisplayList());

            return dl;
        }

        public override void OnMouseEnter(MouseEventContext ctx)
        {
            // HasMouseInside is read before the base call and compared after it, so the browser is
            // repainted only when the hover state really changes.
            bool changed = BrowserNode.HasMouseInside;
            base.OnMouseEnter(ctx); // call base to set the Hovering flag

            if (changed != BrowserNode.HasMouseInside)
            {
                this.Browser.ResetBrowserDisplayList();

                Invalidate();

                Browser.Window.Draw();
            }
        }

        public override void OnMouseLeave(MouseEventContext ctx)
        {
            bool changed = BrowserNode.HasMouseInside;
            base.OnMouseLeave(ctx); // call base to reset the Hovering flag

            // The node is told the mouse left before the state is compared, so its change counts
            // toward the repaint decision.
            BrowserNode.OnMouseLeave();

            if (changed != BrowserNode.HasMouseInside)
            {
                this.Browser.ResetBrowserDisplayList();

                Invalidate();

                Browser.Window.Draw();
            }
        }

        public override void OnMouseLeftClick(MouseEventContext ctx)
        {
            SelectBrowserNode();

            /* update the command pane when the selection is changed*/
            if (this.BrowserNode.Browser.ShowInfoPane)
            {
                this.BrowserNode.BrowserInfoPane.Invalidate();
            }
        }

        protected void SelectBrowserNode()
        {
            bool shiftDown = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

            // An empty selection set clears the anchor and the range, so a Shift-click after
            // clearing acts as a plain click.
            if ((Browser.Document as Document).SelectionSet.Count == 0)
            {
                BrowserNode.Browser.LastSelectionForShiftSelection = null;
                BrowserNode.Browser.SelectedNodesUsingShift.Clear();
            }
            // A range is only built when Shift is down, an anchor exists and it shares the clicked
            // node's parent; otherwise the plain-click branch runs and makes this node the new
            // anchor.
            var startnode = BrowserNode.Browser.LastSelectionForShiftSelection;
            //if SHIFT is pressed
            if (shiftDown && startnode != null && startnode.Parent == BrowserNode.Parent)
            {

                List<BrowserNode> res = new List<BrowserNode>();
                bool startedPicking = false;
                // Siblings are walked in order and picking starts at whichever of anchor and
                // clicked node comes first. Children A B C D with anchor B and click D give res
                // {C, D}; anchor D and click B give {B, C}. The anchor is never added, and
                // clicking the anchor itself leaves res empty.
                foreach (BrowserNode bn in BrowserNode.Parent.Children)
                {
                    if (bn == startnode || bn == BrowserNode)
                    {
                        if (startedPicking)
                        {
                            if (bn != BrowserNode)
                                break;

                            // we started picking earlier, and we are picking the node directly below the last selected
                            if (!bn.HasObjectSelected)
                            {
                                bn.SelectObject();
                            }
                            res.Add(bn);
                            //we picked it, and we can quit
                            break;
                        }
                        if (!startedPicking)
                        {
                            // this is the start and we just started picking, no selection at this stage
                            startedPicking = true;
                            // exit here only when the last and first nodes are the same node
                            if (startnode == BrowserNode)
                                break;
                        }
                    }

                    // i am picking anything in between
                    if (startedPicking && bn != startnode)
                    {
                        if (!bn.HasObjectSelected)
                        {
                            bn.SelectObject();
                        }
                        res.Add(bn);
                    }
                }

                // deselect all the nodes that had been newly selected as part of indirect selection
                foreach (var bn in BrowserNode.Browser.SelectedNodesUsingShift)
                {
                    // Nodes from the previous range that fall outside the new one get SelectObject
                    // called again.
                    if (!res.Contains(bn))
                    {
                        bn.SelectObject();
                    }
                }
                // The new range replaces the old one while the anchor stays, so further
                // Shift-clicks grow or shrink from the same anchor.
                BrowserNode.Browser.SelectedNodesUsingShift = res;

                this.Browser.ResetBrowserDisplayList();

                Invalidate();
            }
            else //if SHIFT is NOT pressed
            {
                // A plain click selects the node, repaints, makes this node the anchor and drops
                // the previous range.
                BrowserNode.SelectObject();

                this.Browser.ResetBrowserDisplayList();
                Invalidate();

                BrowserNode.Browser.LastSelectionForShiftSelection = BrowserNode;
                BrowserNode.Browser.SelectedNodesUsingShift.Clear();
            }
        }

        public override void OnMouseRightDown(MouseEventContext ctx)
        {
            // Right button down and right click both open the context menu; they differ only in
            // the boolean third argument.
            this.Browser.BrowserControl.BrowserContextMenu.ShowContextMenu(mBrowserNode, ctx.MouseEventArgs.Location, false, this);
        }

        public override void OnMouseRightClick(MouseEventContext ctx)
        {
            this.Browser.BrowserControl.BrowserContextMenu.ShowContextMenu(mBrowserNode, ctx.MouseEventArgs.Location, true, this);
        }

        public override void OnMouseLeftDoubleClick(MouseEventContext ctx)
        {
            BrowserNode.ActivateObject();
        }

        public override void OnDragBegin(DragEventContext ctx)
        {
            // The node is cut when the drag starts; OnDragEnd pastes it only when there is a valid
            // target.
            BrowserCommands.ConfigFeatureObject(Names.Commands.CutObjectsCommand, BrowserNode as BrowserNode);
            BrowserCommands.CutBrowserNode(BrowserNode, true);

            BrowserNodeGadget bg = BrowserNode.TypeGadget;

            Caption strCaption = BrowserNode.CaptionGadget as Caption;

            mDragSprite = new ImageSprite(GlobalStorageProvider.Instance, bg.mImageForDefaultState);

            mDragText = new Caption(BrowserNode, strCaption.CaptionText.Message);

            Point dragStartPoint = ctx.MouseEventContext.MouseEventArgs.Location;

            // mouseMove equals the start point. Example: type gadget at (40, 100) and press at
            // (52, 106) give offsets -12 and -6, so at cursor (80, 200) the copy is drawn at (68,
            // 194).
            Point mouseMove = new Point(dragStartPoint.X, ctx.MouseEventContext.MouseEventArgs.Location.Y);

            mOffX = bg.Extents.Left - mouseMove.X;
            mOffY = bg.Extents.Top - mouseMove.Y;

            mbDraggingTheNode = true;

            // Leaving the hover state at drag start clears the node's hover look before the
            // overlay is drawn.
            this.OnMouseLeave(ctx.MouseEventContext);

            ctx.Handled = true;

            return;
        }

        public override void OnDragMove(DragEventContext ctx)
        {
            if (!mbDraggingTheNode)
                return;

            // The source is always highlighted. A target other than the source gets a highlight
            // for Inside, an underline for After or an overline for Before; Invalid adds nothing.
            mDragDL = new DisplayList(Browser.Document.ActiveModelSheet.Scene);

            mDragDL.Add(Shapes.Highlighter(this.BrowserNode, Shapes.ActiveObjectColor));

            Point p = new Point(ctx.MouseEventContext.MouseEventArgs.Location.X, ctx.MouseEventContext.MouseEventArgs.Location.Y);
            BrowserNode sourceNode = BrowserNode;
            BrowserNode dropTargetNode = Browser.BrowserControl.DragDrop.FindDropTargetNode(ref p, ref sourceNode);
            BrowserUtil.DropPointPosition position = BrowserUtil.DropPointPosition.DropPositionInvalid;
            if (dropTargetNode != null && dropTargetNode != this.BrowserNode)
            {
                position =
                    Browser.BrowserControl.DragDrop.GetDropPosition(ref p,
                                                                    ref sourceNode,
                                                                    ref dropTargetNode);

                switch (position)
                {
                    case BrowserUtil.DropPointPosition.DropPositionInside:
                        mDragDL.Add(Shapes.Highlighter(dropTargetNode, Shapes.ActiveObjectColor));
                        break;

                    case BrowserUtil.DropPointPosition.DropPositionAfter:
                        mDragDL.Add(Shapes.Underliner(dropTargetNode, Shapes.ActiveObjectColor));
                        break;

                    case BrowserUtil.DropPointPosition.DropPositionBefore:
                        mDragDL.Add(Shapes.Overliner(dropTargetNode, Shapes.ActiveObjectColor));
                        break;

                    default:
                        break;
                }
            }

            Point offp = new Point(p.X + mOffX, p.Y + mOffY);

            //creating hightlight for draging

            Color dragColor = Shapes.TransparentColor(Shapes.ActiveObjectColor, 60);

            // The translucent box takes the node's background size at the offset point; the sprite
            // sits at the same point and the caption is moved right by the sprite's width.
            Rectangle rr = new Rectangle(offp.X, offp.Y, BrowserNode.BackgroundBox.Width, BrowserNode.BackgroundBox.Height);

            mDragHlite = Shapes.Box2D(rr, dragColor, Color.Empty);

            mBoxItem = new DisplayListItem(mDragHlite);

            mBoxItem.Attributes = Browser.DisplayAttributes;

            mDragDL.Add(mBoxItem);

            //creating the image highting for draging
            mDragSprite.Extents = new Rectangle(offp.X, offp.Y,
                                                 mDragSprite.Extents.Width, mDragSprite.Extents.Height);

            mDragItem = new DisplayListItem(mDragSprite);

            mDragItem.Attributes = Browser.DisplayAttributes;

            mDragDL.Add(mDragItem);

            Point pt = new Point(offp.X, offp.Y);

            pt.Offset(mDragSprite.Extents.Width, 0);
            mDragText.SetPosition(new Point(pt.X, pt.Y));
            mDragDL.Add(mDragText.Draw());

            // Publishing the list on the Browser and then resetting and drawing makes the overlay
            // show; OnDragEnd removes it by setting it to null.
            Browser.DragDisplayList = mDragDL;

            Browser.ResetBrowserDisplayList();

            this.Invalidate();

            Browser.Window.Draw();

            ctx.Handled = true;
        }

        public override void OnDragEnd(DragEventEndContext ctx)
        {
            // Without a mouse context there is no drop point, so only the cleanup below runs.
            if (ctx.MouseEventContext != null)
            {
                Point p = new Point(ctx.MouseEventContext.MouseEventArgs.Location.X, ctx.MouseEventContext.MouseEventArgs.Location.Y);
                BrowserNode sourceNode = BrowserNode;
                // The drop repeats the same target and position logic as OnDragMove, so the paste
                // lands where the last feedback pointed if the cursor did not move.
                BrowserNode dropTargetNode = this.BrowserNode.Browser.BrowserControl.DragDrop.FindDropTargetNode(ref p, ref sourceNode);
                if (dropTargetNode != null && dropTargetNode != this.BrowserNode)
                {
                    BrowserUtil.DropPointPosition pos = BrowserNode.Browser.BrowserControl.DragDrop.GetDropPosition(ref p,
                                                                    ref sourceNode,
                                                                    ref dropTargetNode);

                    BrowserCommands.PasteBrowserNode(BrowserNode,
                                                        dropTargetNode,
                                                        pos);
                    // A collapsed target is opened after the paste by sending a left click to its
                    // first gadget when that gadget is an Expander.
                    if (!dropTargetNode.Expanded)
                    {
                        Expander expander = dropTargetNode.Gadgets.First.Value as Expander;
                        if (expander != null)
                        {
                            expander.OnMouseLeftClick(ctx.MouseEventContext);
                        }
                    }
                }
            }

            // Drag state and the overlay are cleared before base.OnDragEnd, so a redraw no longer
            // shows the dragged copy.
            mLastDragLocation = Point.Empty;
            mbDraggingTheNode = false;
            mDragDL = null;
            Browser.DragDisplayList = mDragDL;

            base.OnDragEnd(ctx);

            Invalidate();

            Browser.Window.Draw();

            ctx.Handled = true;
        }

        public override void OnMouseHoverBegin(MouseEventContext ctx)
        {
            // The screen cursor is turned into client coordinates because FindDropTargetNode tests
            // it against the tree viewports.
            Point p = Browser.Window.MDIChild.PointToClientWindow(ctx.ScreenCursorPosition);

            if (mbDraggingTheNode)
            {
                BrowserNode sourceNode = BrowserNode;
                BrowserNode dropTargetNode = Browser.BrowserControl.DragDrop.FindDropTargetNode(ref p, ref sourceNode);
                // Hovering over a collapsed target while dragging expands it; when no drag is
                // running, the hover is only marked handled.
                if (dropTargetNode != null && !dropTargetNode.Expanded)
                {
                    Expander expander = dropTargetNode.Gadgets.First.Value as Expander;
                    if (expander != null)
                    {
                        expander.OnMouseLeftClick(ctx);
                        return;
                    }
                }
            }
            else
            {
                ctx.Handled = true;
            }
        }
        #endregion

        #region IDisposable Members
        void System.IDisposable.Dispose()
        {
            // Finalization is suppressed because Dispose(true) has already released the drag
            // sprite.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion

        #region methods
        //-------------------
        protected override void Dispose(bool disposing)
        {
            // The field is set to null after release, so a second call skips it.
            if (mDragSprite != null)
            {
                mDragSprite.Dispose();
                mDragSprite = null;
            }
        }
        #endregion

    }
}
