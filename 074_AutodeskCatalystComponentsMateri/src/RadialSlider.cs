/*
 * Draws a handle image that the user drags around a circle to choose an angle in degrees.
 * SetCenter, SetRadius and SetAngle each call UpdateBounds, which places the handle on the circle
 * and rotates its images from cached unrotated copies. Drag begin claims the drag for this slider.
 * Drag move turns the mouse position into an angle. Drag end snaps near multiples of 90. Each
 * angle change raises OnAngleChanged. GetDrawDisplayList renders the current image as a sprite at
 * Bounds.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.ScaleBar;

namespace Autodesk.Catalyst.Components.MaterialSelector {
    public class RadialSlider : Slider {
        /// <summary>
        /// Tolerance in degrees around a multiple of 90 within which a drag end snaps to it.
        /// </summary>
        private int mSnapBuffer = 10;
        private int mRadius;
        private Point mCenter;
        /// <summary>
        /// Angle in degrees, counterclockwise from the positive X axis on screen, kept within
        /// 0..360 by SetAngle.
        /// </summary>
        private int mDegAngle;

        /// <summary>
        /// Unrotated copies of both images, taken on the first UpdateBounds so every rotation
        /// starts from the original instead of compounding on an already rotated image.
        /// </summary>
        private Bitmap mCacheDefaultBmp;
        private Bitmap mCacheHlBmp;

    public event AngleChangedEventHandler OnAngleChanged;

        public RadialSlider (HeadsUpDisplay parentHud) : base(parentHud) {}

        private void FireAngleChangedEvent(int degAngle) {
            // Copying the delegate to a local keeps a subscriber that leaves between the null
            // check and the call from causing a NullReferenceException.
            AngleChangedEventHandler handler = OnAngleChanged;
            if (handler != null) {
                handler(degAngle);
            }
        }

        public void SetCenter(Point center) {
            mCenter = center;
            UpdateBounds();
        }
        public void SetRadius(int radius) {
            mRadius = radius;
            UpdateBounds();
        }
        public void SetAngle(int degrees) {
            // Out-of-range values, negatives included, reset to 0 rather than wrapping, so 370
            // becomes 0, not 10.
            mDegAngle = (degrees >= 0 && degrees <= 360) ? degrees : 0;
            UpdateBounds();

            // The default model window is redrawn so the moved handle appears; nothing is redrawn
            // when the active document is not a ModelDocument.
            var md = HeadsUpDisplay.Application.ActiveDocument as ModelDocument;
            if (md != null) { ((Framework.Objects.Window)md.DefaultModelWindow).Draw(); }
        }

        private Point PointOnLine(Point mousePosition) {
            return new Point() {
                X = mCenter.X + mRadius*(mousePosition.X - mCenter.X),
                Y = mCenter.Y + mRadius*(mousePosition.Y - mCenter.Y)
            };
        }

        private Bitmap RotateImage(Bitmap inputImage, int angle) {

            // Translating to the center, rotating and translating back turns the image about its
            // center; the result keeps the input size, so corners that swing outside are cut off,
            // and the caller owns the new bitmap.
            var result = new Bitmap(inputImage.Width, inputImage.Height);
            Graphics g = Graphics.FromImage(result);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            g.TranslateTransform(inputImage.Width / 2f, inputImage.Height / 2f);
            g.RotateTransform(angle);
            g.TranslateTransform(-inputImage.Width / 2f, -inputImage.Height / 2f);
            g.DrawImage(inputImage, new Point(0, 0));
            g.Dispose();

            return result;
        }
        

        /// <summary>
        /// Returns null for a null context; otherwise wraps the highlight image while this slider
        /// is the HUD's active item, or the default image, in a new texture and sprite covering
        /// Bounds, in a display list for the active sheet's scene.
        /// </summary>
        public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext) {
            DisplayList displayList = null;

            if (modelDrawContext != null) {
                Bitmap imageToUse = ImageDefault;

                if (HeadsUpDisplay.ActiveItem == this) { imageToUse = ImageForHighlight; }

                Texture imageTexture = new Texture(GlobalStorageProvider.Instance, imageToUse);
                ImageSprite sprite = new ImageSprite(GlobalStorageProvider.Instance, imageTexture);
                sprite.Extents = Bounds;

                DisplayListItem displayListItem = new DisplayListItem(sprite);

                // Adding attributes...
                Autodesk.Catalyst.Components.Display.Attributes.Attributes attributes = new Autodesk.Catalyst.Components.Display.Attributes.Attributes();
                DepthLayerAttribute depthLayerAttribute = new DepthLayerAttribute(byte.MaxValue);
                ViewPlacementAttribute viewPlacementAttribute = new ViewPlacementAttribute();
                ClipabilityAttribute clipabilityAttribute = new ClipabilityAttribute(false);
                LongevityAttribute longevityAttribute = new LongevityAttribute(LongevityAttribute.Durations.LongTerm);
                OpacityAttribute opacityAttribute = new OpacityAttribute(1.0f);

                attributes.Add(depthLayerAttribute);
                attributes.Add(viewPlacementAttribute);
                attributes.Add(clipabilityAttribute);
                attributes.Add(longevityAttribute);
                attributes.Add(opacityAttribute);
                
                displayListItem.Attributes = attributes;

                displayList = new DisplayList(modelDrawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);

                displayList.Add(displayListItem);
            }
            
            return displayList;
        }

        protected override void OnSelectionEventDragMove(DragEventContext context) {
            if (context.Document == HeadsUpDisplay.Document && mIsDragging == true) {

                var mousePos = context.MouseEventContext.MouseEventArgs.Location;
                // SetAngle runs before the event fires, so listeners receive the clamped value.
                var angle = GetAngle(mCenter, mousePos);
                SetAngle (angle);
                FireAngleChangedEvent(mDegAngle);
                context.Handled = true;
            }
        }   

        protected override void OnSelectionEventDragBegin(DragEventContext context) {
            base.OnSelectionEventDragBegin(context);
            // The base handler runs first, and the slider claims the drag only if nothing handled
            // it and the selected object is this slider.
            if (!context.Handled && context.Document == HeadsUpDisplay.Document && context.Selection != null) {
                if (context.Selection.PathedObject != null && context.Selection.PathedObject.Object == this) {
                    mOldCursorPos = Bounds.Location.X;

                    mIsDragging = true;
                    context.Handled = true;
                }
            }
        }

        protected override void OnSelectionEventDragEnd(DragEventEndContext ctx) {
            base.OnSelectionEventDragEnd(ctx);

            // Snap angle
            var newAngle = (int)(Math.Round((double) mDegAngle / 90.0, 0) * 90.0);

            if (Math.Abs(newAngle - mDegAngle) <= mSnapBuffer) {
                mDegAngle = newAngle;
            }

            // SetAngle runs even without a snap, so bounds, images and redraw follow the final
            // angle and listeners get it once more.
            SetAngle(mDegAngle);
            FireAngleChangedEvent(mDegAngle);
        }

        public override void OnHighlightBegin(PathedObject pathToObject) {
            base.OnHighlightBegin(pathToObject);
            // Advise on highlight begin is paired with UnAdvise on highlight end.
            Advise();
        }

        public override void OnHighlightEnd(PathedObject pathToObject) {
            base.OnHighlightEnd(pathToObject);
            UnAdvise();
        }

        public override void UpdateBounds() {
            Invalidate();
            var point = PointOnCircle(mRadius, mDegAngle, mCenter);
            // Offsetting by half the image size centers the handle on the circle point.
            point.Offset(-ImageDefault.Width/2, -ImageDefault.Height/2);

            if (mCacheDefaultBmp == null || mCacheHlBmp == null) {
                // Initialize Cache OnDemand
                mCacheHlBmp = new Bitmap(ImageForHighlight);
                mCacheDefaultBmp = new Bitmap(ImageDefault);
            }

            // GDI+ rotates clockwise for positive angles with Y pointing down, so 360 minus the
            // angle turns the image counterclockwise by the angle, the same direction
            // PointOnCircle uses.
            ImageDefault = RotateImage(mCacheDefaultBmp, 360 - mDegAngle);
            ImageForHighlight = RotateImage(mCacheHlBmp, 360 - mDegAngle);

            Bounds = new Rectangle(point, ImageDefault.Size);
        }

        private Point PointOnCircle(int radius, int angleInDegrees, Point origin) {
            // Convert from degrees to radians via multiplication by PI/180        
            int x = (int)(radius * Math.Cos(angleInDegrees * Math.PI / 180F)) + origin.X;
            // Y is negated because screen Y grows downward; radius 50 at 90 degrees about
            // (100,100) gives (100,50), above the center.
            int y = (int)(-radius * Math.Sin(angleInDegrees * Math.PI / 180F)) + origin.Y;

            return new Point(x, y);
        }

        private int GetAngle(Point a, Point b) {
            int result = 0;
            // Above the center the arctangent lies in -90..90, so results cover 0..180; below it
            // they cover 180..360. Example with center (0,0): mouse (10,-10) gives atan(-1) = -45
            // and angle 45, up and right; mouse (10,10) gives 270+45 = 315.
            if (b.Y < a.Y) {
                result = (int)(90.0 + Math.Atan((double)(b.X - a.X) / (double)(b.Y - a.Y)) * (180.0 / Math.PI));
            } else {
                // Nudging Y by one avoids dividing by zero when the mouse is level with the
                // center; (10,0) then gives about 270+84 = 354.
                if (b.Y == a.Y) { b.Y += 1; }
                result = (int) (270.0 + Math.Atan((double) (b.X - a.X)/(double) (b.Y - a.Y))*(180.0/Math.PI));
            }
            return result;
        }
    }
}
