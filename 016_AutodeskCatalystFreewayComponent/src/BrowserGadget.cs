using System;

using System.Drawing;
using Components = Autodesk.Catalyst.Components;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// base class for the gadget
    /// </summary>
    public abstract class BrowserGadget : IDisposable
    {
        /// <summary>
        /// reference to the tree that owns this gadget
        /// </summary>
        private BrowserTree mBrowser;

        /// <summary>
        /// difference between this variable and the one in
        /// browser tree is the extents. browser tree's
        /// extents is a union of all the gadgets, the extents
        /// here pertains to a specific gadget
        /// </summary>
        protected Rectangle mExtents = Rectangle.Empty;

        /// <summary>
        /// image when highlighted
        /// </summary>
        protected Bitmap mImageForHighlight;

        /// <summary>
        /// image for default state
        /// </summary>
        protected Bitmap mImageForDefaultState;

        /// <summary>
        /// true if the mouse pointer is over the gadget
        /// </summary>
        private bool mbActive;

        /// <summary>
        /// true if the gadget is to be hidden, i.e. not to be drawn
        /// </summary>
        protected bool mbHidden = false;

        /// <summary>
        /// global tooltip object for each gadget
        /// </summary>
        private FullToolTip mTooltip;

        /// <summary>
        /// cache the display list
        /// </summary>
        private DisplayList mDisplayList;

        /// <summary>
        /// true if the gadget is active, meaning the mouse pointer
        /// is over the gadget
        /// </summary>
        public bool Active
        {
            get { return mbActive; }
            set { mbActive = value; }
        }

        /// <summary>
        /// Setting the extents drops the cached display list, so the next Draw rebuilds it.
        /// </summary>
        public virtual Rectangle Extents
        {
            get { return mExtents; }
            set 
            {
                    mExtents = value;
                // invalidate here, don't wait till SetPosition() to do it
                Invalidate();
            }
        }

        public BrowserTree Browser
        {
            get { return mBrowser; }
        }

        /// <summary>
        /// Setting null removes the tooltip; a non-null value reuses the existing tooltip object
        /// and only replaces its content.
        /// </summary>
        public string Tooltip
        {
            get { return (mTooltip != null) ? mTooltip.Content as string : null; }
            set
            {
                if (value == null)
                    mTooltip = null;
                else
                {
                    if (mTooltip == null)
                        mTooltip = new FullToolTip();

                    mTooltip.Content = (Object) value;
                }
            }
        }

        /// <summary>
        /// the bitmap to be used for display
        /// </summary>
        public Bitmap ActiveImage
        {
            get
            {

                return (Active) ? mImageForHighlight : mImageForDefaultState;
            }
        }

        public BrowserGadget(BrowserTree browser)
        {
            mBrowser = browser;
        }

        internal virtual bool IsDraggable
        {
            get { return false; }
        }

        public virtual void Invalidate()
        {
            mDisplayList = null;
        }

        /// <summary>
        /// Returns the cached display list; only Invalidate clears it, so any change that affects
        /// drawing must call Invalidate.
        /// </summary>
        public DisplayList Draw()
        {
            if (mDisplayList == null)
            {
                mDisplayList = GetDrawDisplayList();
            }
            return mDisplayList;
        }

        /// <summary>
        /// A hidden gadget gives an empty display list, and hit tests on it always fail.
        /// </summary>
        public virtual DisplayList GetDrawDisplayList()
        {
            DisplayList displayList = new DisplayList(Browser.Document.ActiveModelSheet.Scene);

            if (!mbHidden)
            {
                ImageSprite image = new ImageSprite(GlobalStorageProvider.Instance, PlugIn.Statics.Empty);
                // While highlighted with no highlight image, the gadget falls back to the default
                // image, so hovering it shows no change.
                if (Active)
                {
                    if (mImageForHighlight != null)
                    {
                        image = new ImageSprite(GlobalStorageProvider.Instance, mImageForHighlight);
                        // Rebuilding the list resizes the extents to match the image drawn, while
                        // the location set by SetPosition stays.
                        mExtents.Size = mImageForHighlight.Size;
                    }
                    else
                    {
                        image = new ImageSprite(GlobalStorageProvider.Instance, mImageForDefaultState);
                        mExtents.Size = mImageForDefaultState.Size;
                    }
                }
                else
                {
                    image = new ImageSprite(GlobalStorageProvider.Instance, mImageForDefaultState);
                    mExtents.Size = mImageForDefaultState.Size;
                }

                image.Extents = Extents;
                DisplayListItem displayListItem = new DisplayListItem(image);
                displayListItem.Attributes = Browser.DisplayAttributes;
                // Changes the opacity on the attributes shared by the whole tree, not only this
                // gadget.
                Browser.DisplayAttributes.SetOpacity(Browser.Opacity, (byte)152);

                displayList.Add(displayListItem);
            }

            return displayList;
        }

        /// <summary>
        /// set the position of this gadget; it is called in the browser tree's Build() method
        /// and should not be called elsewhere
        /// </summary>
        /// <param name="position"></param>
        public virtual void SetPosition(Point position)
        {
            mExtents.Location = position;
            // invalidate here too, not just in Extents setter
            Invalidate();
        }

        /// <summary>
        /// set the images for the highlighted and the default state
        /// </summary>
        /// <param name="imageForHighlight"></param>
        /// <param name="imageForDefaultState"></param>
        public void SetImages(Bitmap imageForHighlight, Bitmap imageForDefaultState)
        {
            // A null default image hides the gadget and empties its extents, whatever highlight
            // image is passed.
            if (imageForDefaultState == null)
            {
                mImageForHighlight = null;
                mImageForDefaultState = null;
                mExtents = Rectangle.Empty;
                mbHidden = true;
            }
            else
            {
                mImageForHighlight = imageForHighlight;
                mImageForDefaultState = imageForDefaultState;
                // The size comes from the default image, so a highlight image of another size will
                // not resize the gadget until it is drawn.
                mExtents.Size = imageForDefaultState.Size;
                mbHidden = false;
            }
            Invalidate();
        }
    
        /// <summary>
        /// derived class may use multiple images, return them as bitmaps here
        /// using SetImages()
        /// </summary>
        public virtual void AttachImages()
        {
        }

        /// <summary>
        /// hit test this gadget
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public virtual bool GadgetHitTest(Point p)
        {
            if (mbHidden)
                return false;

            return Extents.Contains(p);
        }

        /// <summary>
        /// events
        /// </summary>
        public virtual void OnMouseDown(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseLeftDown(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseRightDown(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseLeftUp(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseRightUp(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseScroll(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseEnter(MouseEventContext ctx)
        {
            Active = true;

            // The Tooltip getter is used only as a null check; the tooltip object itself is shown.
            if (Tooltip != null)
                mTooltip.Show();

            Invalidate();
            // Asks for a later redraw so the new highlight state appears.
            Browser.Document.DrawLater();
        }

        public virtual void OnMouseLeave(MouseEventContext ctx)
        {
            Active = false;

            if (Tooltip != null)
                mTooltip.Close();

            Invalidate();
            Browser.Document.DrawLater();
        }

        public virtual void OnMouseLeftClick(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseRightClick(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseLeftDoubleClick(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseHoverBegin(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseHoverEnd(MouseEventContext ctx)
        {
        }

        public virtual void OnMouseWheel(MouseEventContext ctx)
        {
        }

        public virtual void OnDragBegin(DragEventContext ctx)
        {
        }

        public virtual void OnDragMove(DragEventContext ctx)
        {
        }

        /// <summary>
        /// Clears ClearAfterDrag on the context; derived gadgets that override this should call the
        /// base to keep that.
        /// </summary>
        public virtual void OnDragEnd(DragEventEndContext ctx)
        {
            ctx.ClearAfterDrag = false;
        }
      
        #region IDisposable
        /// <summary>
        /// Clears the tree reference after the images are released; Browser returns null after
        /// this.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            mBrowser = null;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the images this gadget holds, so bitmaps given to SetImages must not be shared
        /// with other users.
        /// </summary>
        protected virtual void Dispose(bool dispose)
        {
            if (mImageForHighlight != null)
            {
                mImageForHighlight.Dispose();
                mImageForHighlight = null;
            }

            if (mImageForDefaultState != null)
            {
                mImageForDefaultState.Dispose();
                mImageForDefaultState = null;
            }
        }
        #endregion
    }
}
