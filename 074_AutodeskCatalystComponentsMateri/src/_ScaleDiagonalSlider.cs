using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.ScaleBar;
using PathedObject = Autodesk.Catalyst.Components.Core.Utility.PathedObject;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// This HUD displays a diagonal slider that can be clicked and dragged
    /// (similar to drag scale). A delegate is fired when the drag
    /// scale value is changed.
    /// </summary>
    public class ScaleDiagonalSlider : Slider
    {
        /// <summary>
        /// Contains the value at which to scale.
        /// </summary>
        private static float mScaleVal = 0;

        /// <summary>
        /// Holds the center of the gizmo on the HUD,
        /// used as reference during midway dragging
        /// </summary>
        private Point mOriginalLocation;

        /// <summary>
        /// Holds the image sprite's top left location
        /// during any ongoing drag.
        /// </summary>
        private Point mLocation;

        /// <summary>
        /// Holds the end location of first tip of diagonal pointing right.
        /// </summary>
        private Point mEnd1;

        /// <summary>
        /// Holds the end location of second tip of diagonal pointing downwards
        /// </summary>
        private Point mEnd2;

        /// <summary>
        /// Holds the location of the corner of the right angle formed by
        /// line joining mEnd1 and mEnd2 with vertex at mCorner.
        /// </summary>
        private Point mCorner;

        /// <summary>
        /// Pen object with which to draw on graphics.
        /// </summary>
        private Pen mPen;

        /// <summary>
        /// Event for hud diagonal slider
        /// </summary>
        public event ScaleChangedEventHandler OnScaleChanged;

        /// <summary>
        /// Defines how long each diagonal is.
        /// </summary>
        private int LENGTH = 30;

        /// <summary>
        /// Defines the angle of inclination of the diagonals
        /// </summary>
        private int THETA = 135; //in degrees + is clockwise

        /// Contains the amount by which the scale changed
        private float mScaleChange;

        private SolidBrush mBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Area covered by the dashed handle. It is anchored at mCorner and sized by the distances
        /// to mEnd1 and mEnd2.
        /// </summary>
        private Rectangle mScaleBounds = new Rectangle();

        /// <summary>
        /// Event for sending scale changed delegate.
        /// </summary>
        /// <param name="newScale"></param>
        private void FireScaleChangedEvent(float newScale)
        {
            // Callers pass the previous scale minus the new scale, so listeners receive a step
            // rather than an absolute value.
            if (OnScaleChanged != null)
            {
                OnScaleChanged(newScale);
            }
        }

        /// <summary>
        /// Use this method for creating a bitmap for the scale gizmo.
        /// b corresponds to the top end of scaler. a corresponds to left end. corner corresponds to center.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="corner"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private Bitmap ComposeScale(Point a, Point corner, Point b)
        {
            Bitmap bitmap = null;
            // The handle is only drawn while a drag is in progress. Otherwise no bitmap is made
            // and only the base display list is returned.
            if (mIsDragging == true)
            {
                // Bitmap needs a positive size. The size is zero while mCorner and the ends still
                // coincide, as before the first drag move.
                if (mScaleBounds.Width > 0 && mScaleBounds.Height > 0)
                {
                    bitmap = new Bitmap(mScaleBounds.Width, mScaleBounds.Height);
                    Graphics gfx = Graphics.FromImage(bitmap);
                    // Drawn in the bitmap's own coordinates, which the sprite placed at
                    // mScaleBounds puts on screen. The top and left edges meet at the top-left
                    // pixel to form the right angle. The -1 keeps each line inside the bitmap.
                    gfx.DrawLine(mPen, mScaleBounds.Width - 1, 0, 0, 0);
                    gfx.DrawLine(mPen, 0, 0, 0, mScaleBounds.Height - 1);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// This method draws the HUD DisplayList for the Gizmo tool
        /// </summary>
        /// <param name="modelDrawContext">Model draw context </param>
        public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            DisplayList drawDisplayList = null;
            if (modelDrawContext != null)
            {
                drawDisplayList = base.GetDrawDisplayList(modelDrawContext);

                if (drawDisplayList == null)
                {
                    // When the base class returns no list, a new one is made on the active sheet's
                    // scene so the handle can still be drawn.
                    drawDisplayList = new DisplayList(modelDrawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);
                }

                Bitmap bitmap = ComposeScale(mEnd1, mCorner, mEnd2);
                if (bitmap != null)
                {
                    // A fresh texture and sprite are made on every draw during a drag because the
                    // bitmap changes with each move.
                    Texture texture = new Texture(GlobalStorageProvider.Instance, bitmap);
                    ImageSprite sprite = new ImageSprite(GlobalStorageProvider.Instance, texture);
                    sprite.Extents = mScaleBounds;
                    var item = new DisplayListItem(sprite);

                    // Attributes
                    var attr = new Attributes((Autodesk.Catalyst.Components.Display.Scene.Node)null);
                    attr.Add(new DepthLayerAttribute(255));
                    attr.Add(new ViewPlacementAttribute());
                    attr.Add(new ClipabilityAttribute(false));
                    attr.Add(new LongevityAttribute(LongevityAttribute.Durations.Immediate));
                    attr.Add(new OpacityAttribute(1.0f));
                    item.Attributes = attr;

                    drawDisplayList.Add(item);
                }
            }

            return drawDisplayList;
        }

        /// <summary>
        /// Constructs a new Gizmo drag scale HUD
        /// </summary>
        /// <param name="parentHud">hud which created this hud.</param>
        public ScaleDiagonalSlider(HeadsUpDisplay parentHud) : base(parentHud)
        {
            // Dashed pen, 2 wide, built from mBrush, which the field initializer has already
            // created.
            mPen = new Pen(mBrush, 2);
            mPen.DashStyle = DashStyle.Dash;
        }

        /// <summary>
        /// Sets the location of this control.
        /// </summary>
        /// <param name="location">a point as the location</param>
        public void SetOriginalLocation(Point location)
        {
            mLocation = location;

            /// Shifts the (0,0) relative origin of the hud from top left corner of image sprite
            /// to the center dot of the sprite.
            mOriginalLocation = new Point(mLocation.X, mLocation.Y);
            // Example: ImageDefault of 32x32 placed at 100,50 gives a drag reference center of
            // 116,66.
            mOriginalLocation.Offset(ImageDefault.Width / 2, ImageDefault.Height / 2);
            UpdateBounds();
        }

        /// <summary>
        /// Sets overall scale to this value.
        /// </summary>
        /// <param name="scale"></param>
        void SetScale(int scale)
        {
            // Scale is the signed drag length divided by 100, so 40 pixels give 0.4.
            float value = scale / 100.0f;
            // Change is the old value minus the new one, so going from 0.4 to 0.5 yields -0.1.
            mScaleChange = mScaleVal - value;
            mScaleVal = value;

            UpdateBounds();

            // Redraws the default model window so the handle follows the mouse. Other document
            // types are not redrawn here.
            if (HeadsUpDisplay.Application.ActiveDocument is ModelDocument)
            {
                ((HeadsUpDisplay.Application.ActiveDocument as ModelDocument).DefaultModelWindow as Window).Draw();
            }
        }

        /// <summary>
        /// This method returns coordinates of a point that is at a given distance from startPoint on a line inclined
        /// at THETA degrees with the vertical.
        /// </summary>
        /// <param name="startPoint">This is the point which serves as the start of the line (the center of line).</param>
        /// <param name="distance">Value denotes the length of line ie. size of scaler. </param>
        /// <returns></returns>
        private Point PointOnLineAtDistance(Point startPoint, int distance)
        {
            Point point = default(Point);
            /// Converting THETA from degrees to radians.
            double angle = (THETA*Math.PI)/180;
            // With THETA at 135 degrees, sin is about 0.707 and cos about -0.707. A distance of 10
            // moves the point about 7 left and 7 up. A negative distance moves it right and down.
            // The casts truncate toward zero.
            point.X = (Int32)(Math.Sin(angle) * -distance + startPoint.X);
            point.Y = (Int32)(Math.Cos(angle)  * distance + startPoint.Y);

            return point;
        }

        /// <summary>
        /// This method is called during mid way drag of gizmo and updates the position of 
        /// the corners of the imageSprite and its bounds.
        /// </summary>
        /// <param name="context"></param>
        protected override void OnSelectionEventDragMove(DragEventContext context)
        {
            // Moves in other documents, and moves without a drag begun on this slider, are
            // ignored.
            if (context.Document == HeadsUpDisplay.Document && mIsDragging == true)
            {
                /// Compute the scale of the gizmo by calculating the distance from the current mouse location
                /// to the center of the gizmo on the screen.
                Point newLocation = context.MouseEventContext.MouseEventArgs.Location;
                int length = GetLengthOfLine(newLocation, mOriginalLocation);
                // Zero means the mouse is less than one pixel from the center. The handle and
                // scale then stay unchanged and no event fires.
                if (length != 0)
                {
                    /// Calculating end1's, end2's and corner's locations along the line inclined at THETA.
                    Point cornerPoint = PointOnLineAtDistance(mOriginalLocation, length);
                    mCorner = cornerPoint;
                    int l = LENGTH;
                    /// Setting magnitude of lengths of tips of diagonal so that per mouse movement 
                    // these lengths are changed as percentage increase or decrease of original length.
                    if (length > 0)
                    {
                        // For a positive length, the tips grow by 5% of LENGTH per pixel, and then
                        // the else branch subtracts length/3. So 10 pixels give 30 + 15 - 3 = 42.
                        l = LENGTH + (int)Math.Abs(LENGTH * length * 0.05);
                    }
                    // Below -10 the tips shrink inversely, so -20 gives 30 / 2 = 15. From -1 to
                    // -10 the else branch lengthens them instead, so -9 gives 30 + 3 = 33.
                    if (length < -10)
                    {
                        l = (int) Math.Abs(LENGTH/(length*0.1));
                    }
                    else
                    {
                        l = l - (length/3);
                    }

                    // End1 lies l pixels right of the corner and End2 lies l pixels below it.
                    // Together they give the right angle that ComposeScale draws.
                    mEnd1 = new Point(cornerPoint.X + l, cornerPoint.Y);
                    mEnd2 = new Point(cornerPoint.X, cornerPoint.Y + l);
                    // Must run before the event fires, because the event carries the change
                    // computed in SetScale.
                    SetScale(length);
                    FireScaleChangedEvent(mScaleChange);
                }
            }
        }

        /// <summary>
        /// This method is called when a drag event is initiated.
        /// </summary>
        /// <param name="context"></param>
        protected override void OnSelectionEventDragBegin(DragEventContext context)
        {
            base.OnSelectionEventDragBegin(context);
            // Only a drag whose selection is this slider starts a scale drag. Setting Handled
            // keeps later handlers from taking it.
            if (!context.Handled && context.Document == this.HeadsUpDisplay.Document && context.Selection != null && context.Selection.PathedObject != null &&
                context.Selection.PathedObject.Object == this)
            {
                Point newLocation = context.MouseEventContext.MouseEventArgs.Location;
                mIsDragging = true;
                // Every drag starts from scale zero, so the first move reports the negative of its
                // scale value.
                mScaleVal = 0;
                mScaleChange = 0;

                context.Handled = true;
            }
        }

        /// <summary>
        /// This method is called when we let go of the mouse button.
        /// </summary>
        /// <param name="ctx"></param>
        protected override void OnSelectionEventDragEnd(DragEventEndContext ctx)
        {
            base.OnSelectionEventDragEnd(ctx);
        }

        /// <summary>
        /// This method is called when we highlight scale gizmo.
        /// </summary>
        /// <param name="pathToObject"></param>
        public override void OnHighlightBegin(PathedObject pathToObject)
        {
            base.OnHighlightBegin(pathToObject);
            base.Advise();
        }

        /// <summary>
        /// This method is called when highlight of a scale gizmo has ended.
        /// </summary>
        /// <param name="pathToObject"></param>
        public override void OnHighlightEnd(PathedObject pathToObject)
        {
            base.OnHighlightEnd(pathToObject);
            base.UnAdvise();
        }

        /// <summary>
        /// This method updates the bounds of the scale gizmo attr of Hud and also the mScaleBounds attribute
        /// of Scale diagonal slider class.
        /// </summary>
        override public void UpdateBounds()
        {
            this.Invalidate();
            // Hit bounds keep the default image size at mLocation. Only mScaleBounds follows the
            // dragged handle.
            Bounds = new Rectangle(mLocation, ImageDefault.Size);
            /// Sizing rectangle bounds.
            Size size = new Size(Math.Abs(mCorner.X - mEnd1.X), Math.Abs(mEnd2.Y - mCorner.Y));
            mScaleBounds = new Rectangle(mCorner, size);

        }

        /// <summary>
        /// This method returns the distance between two given point.
        /// </summary>
        /// <param name="startPt">start point</param>
        /// <param name="endPt">end point</param>
        /// <returns></returns>
        public int GetLengthOfLine(Point startPt, Point endPt)
        {
            // Truncated to whole pixels. A mouse 3,4 away from the center gives 5, or -5 when the
            // mouse is to the right of it.
            int length = (int) Math.Sqrt(Math.Pow(endPt.X - startPt.X, 2) + Math.Pow(endPt.Y - startPt.Y, 2));
            if (startPt.X > endPt.X)
            {
                // The sign depends only on X, so a mouse straight above or below the center always
                // gives a positive length.
                length = -length;
            }

            return length;
        }
    }
}
