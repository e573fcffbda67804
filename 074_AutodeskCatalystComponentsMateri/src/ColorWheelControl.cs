using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Ui;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// Control that implements a color wheel.
    /// </summary>    
    public class ColorWheelControl : OverlayControls.Controls.Control, IControlHost, IDisposable
    {
        /// <summary>
        /// Kept alongside the sprite because ItemHitTest reads alpha from this bitmap.
        /// </summary>
        private System.Drawing.Bitmap mImage;
        private ImageSprite mImageSprite;

        /// <summary>
        /// Event to signify that the color has changed.  The contents of the Event do not contain the Color.  The new value
        /// will need to be retrieved from the property by the observer.
        /// </summary>
        public event System.EventHandler OnColorChanged
        {
            // Subscriptions are forwarded to the wrapped ColorWheel, so observers attach to the
            // implementation's event rather than to this control.
            add
            {
                mImpl.Interop.OnColorChanged += value;
            }
            remove
            {
                mImpl.Interop.OnColorChanged -= value;
            }
        }

        private ColorWheel mImpl = new ColorWheel();

        /// <summary>
        /// Creates a color wheel control.
        /// </summary>
        /// <param name="headsUpDisplay">the HeadsUpDisplay that contains the control</param>
        public ColorWheelControl(Framework.Objects.HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
            mImpl.SetHost(this);
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is ignored, so finalizer and explicit paths release the same objects.
        /// Nulling the fields makes a repeated call do nothing. mImage is not disposed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (mImpl != null)
            {
                mImpl.Dispose();
                mImpl = null;
            }
            if (mImageSprite != null)
            {
                mImageSprite.Dispose();
                mImageSprite = null;
            }
        }

        /// <summary>
        /// Sets the current color of the control.
        /// </summary>
        /// <param name="value">the color to be set</param>
        public void SetColor(System.Drawing.Color value)
        {
            mImpl.Interop.SetColor(value);
        }

        /// <summary>
        /// Gets the current color of the control.
        /// </summary>
        /// <returns>the color of the control</returns>
        public System.Drawing.Color GetColor()
        {
            System.Drawing.Color retVal = mImpl.Interop.GetColor();

            return retVal;
        }

        /// <summary>
        /// Update the background image of the color wheel.
        /// </summary>
        /// <param name="newImage">the new background image of the color wheel</param>
        public void UpdateImage(System.Drawing.Bitmap newImage)
        {
            mImage = newImage;
            if (mImage != null)
            {
                // A new texture and sprite are built on each call, and the previous sprite is
                // replaced without being disposed.
                Texture tex = new Texture(GlobalStorageProvider.Instance, mImage);
                mImageSprite = new ImageSprite(GlobalStorageProvider.Instance, tex);
            }
            else
            {
                mImageSprite = null;
            }
            Invalidate();

            // The control is resized to the image's pixel size so the hit test rectangle and the
            // bitmap coincide. With a null image the old size stays.
            if (mImage != null)
                SetSize(new System.Drawing.Size(mImage.Width, mImage.Height));

            base.HeadsUpDisplay.Application.ActiveDocument.Draw();
        }

        #region Display utility methods
        public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            DisplayList displayList = null;

            if (modelDrawContext != null)
            {
                displayList = base.GetDrawDisplayList(modelDrawContext);
                if (displayList == null)
                {
                    // Falls back to a fresh list on the active sheet's scene when the base class
                    // produced none.
                    displayList = new DisplayList((modelDrawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene));
                }

                // Draw the control 
                if (mImageSprite != null)
                {
                    // The sprite is re-placed at the control's current extents on every draw, so
                    // moves and resizes are picked up without rebuilding it.
                    mImageSprite.Extents = new System.Drawing.Rectangle(Extents.Location, ControlSize);
                    DisplayListItem DLItem = new DisplayListItem(mImageSprite);

                    DLItem.Attributes = modelDrawContext.PeekAttribute;

                    displayList.Add(DLItem);
                }
            }

            return displayList;
        }

        #endregion Display utility methods        

        #region Interfaces
        /// <summary>
        /// Gets the top left point of the color wheel in screen coords.
        /// </summary>
        public System.Drawing.Point GetLocation()
        {
            return Extents.Location;
        }        
        #endregion
        #region HighLight

        /// <summary>
        /// A hit only counts on a pixel with non-zero alpha, so clicks on transparent corners
        /// around the wheel fall through.
        /// </summary>
        public override bool ItemHitTest(System.Drawing.Point p)
        {
            if (mImage != null)
            {
                Rectangle rect = Extents;
                if (rect.Contains(p))
                {
                    //translate the point to image coords
                    Point ptTrans = p;
                    // Converts the screen point to bitmap coordinates. Example: extents at
                    // (100,50) and a click at (130,70) reads pixel (30,20).
                    ptTrans.Offset(-Extents.Location.X, -Extents.Location.Y);
                    // Extents may be larger than the bitmap, so points inside the extents can
                    // still fall outside the image.
                    if(ptTrans.X < 0 || ptTrans.Y < 0 || ptTrans.X >= mImage.Width || ptTrans.Y >= mImage.Height)
                        return false; //for precision
                    //test the image pixel
                    System.Drawing.Color colorValue = mImage.GetPixel(ptTrans.X, ptTrans.Y);
                    //return if the pixel is alpha
                    return (colorValue.A != 0);
                }
            }
            return false;
        }

        public override void OnHighlightBegin(PathedObject pathToObject)
        {
            base.OnHighlightBegin(pathToObject);

            MouseEvents events = base.HeadsUpDisplay.Application.EventManager.MouseEvents;
            // Move events are taken only while highlighted. OnHighlightEnd removes the same
            // handlers, which works because delegates to the same method compare equal.
            events.OnMouseEventMove += new MouseEventContextHandler(mouseEvents_OnMouseEventMove);
            OnColorChanged += new EventHandler(colorWheelEvents_OnColorChanged);

            mImpl.Interop.OnMouseEventEnter();
        }

        public override void OnHighlightEnd(PathedObject pathToObject)
        {
            base.OnHighlightEnd(pathToObject);

            MouseEvents events = base.HeadsUpDisplay.Application.EventManager.MouseEvents;
            events.OnMouseEventMove -= new MouseEventContextHandler(mouseEvents_OnMouseEventMove);
            OnColorChanged -= new EventHandler(colorWheelEvents_OnColorChanged);

            mImpl.Interop.OnMouseEventLeave();
        }

        /// <summary>
        /// Passes Mouse Down control events to the interop library to handle encapsulated logic for mouse down events.
        /// </summary>
        public override void OnMouseEventDown(MouseEventContext context)
        {
            // The wheel processes the press before the base class sees it.
            mImpl.Interop.OnMouseEventDown(context.MouseEventArgs);
            base.OnMouseEventDown(context);
        }

        /// <summary>
        /// Passes Mouse Define Up events to the interop library to handle encapsulated logic for mouse up events.
        /// </summary>
        public override void OnMouseEventUp(MouseEventContext context)
        {
            mImpl.Interop.OnMouseEventUp(context.MouseEventArgs);
            base.OnMouseEventUp(context);
        }

        void mouseEvents_OnMouseEventMove(MouseEventContext context)
        {
            mImpl.Interop.OnMouseEventMove(context.MouseEventArgs);
        }

        void colorWheelEvents_OnColorChanged(object sender, System.EventArgs e)
        {
        }

        #endregion
    }
}
