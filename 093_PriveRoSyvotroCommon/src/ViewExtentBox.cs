/*
 * Models a 3D view box: a centre, two unit directions spanning the view plane whose cross product
 * gives the depth axis, half-extents Width, Height and Depth, and a screen Size with a display
 * scale. Pixel size comes from the DPI read once in the static constructor and, with scale and
 * UnitMeters, converts between screen and geographic distances. Setting Plane to XY, XZ or YZ
 * fixes the direction vectors; other values leave them alone and make Plane read as Free. Derived
 * properties give edge points of the extent and reduce them to the single coordinate that differs
 * from the centre on a fixed plane.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Media.Media3D;
using System.Drawing;
using PriveRo.Syvotro.Common.Configuration.Option;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
    public class ViewExtentBox : PriveRo.Syvotro.Common.Configuration.Option.OptionData, IComparable
    {
        /// <summary>
        /// Unit vectors when assigned through the property setters; their cross product is the
        /// plane normal.
        /// </summary>
        Vector3D directionWidth, directionHeight;
        Plane plane;
        /// <summary>
        /// True only while plane is XY, XZ or YZ; the Plane getter reports Free otherwise.
        /// </summary>
        bool fixedPlane = true;
        /// <summary>
        /// Display scale, 1 by default; the setter rejects negatives but accepts 0, which makes
        /// GeoDistanceToView divide by zero and return infinity or NaN.
        /// </summary>
        double scale = 1;

        #region -> Properties.

        /// <summary>
        /// Reference point for the visible screen rectangle, kept separately from the extent
        /// Centre.
        /// </summary>
        public Point3D RectangleCentre { get; set; }

        /// <summary>
        /// For the XY plane, (1,0,0) x (0,1,0) = (0,0,1); its length is 1 only when the two
        /// directions are perpendicular unit vectors.
        /// </summary>
        public Vector3D DirectionPlaneNormal { get { return Vector3D.CrossProduct(this.directionWidth, this.directionHeight); } }

        public Size Size { get; set; }
        public Point3D Centre { get; set; }
        public Vector3D DirectionWidth
        {
            get { return this.directionWidth; }
            set
            {
                // The stored copy is normalised so later products and projections work with unit
                // length.
                if (this.directionWidth != value)
                {
                    this.directionWidth = value;
                    this.directionWidth.Normalize();
                }
            }
        }
        public Vector3D DirectionHeight
        {
            get { return this.directionHeight; }
            set
            {
                if (this.directionHeight != value)
                {
                    this.directionHeight = value;
                    this.directionHeight.Normalize();
                }
            }
        }
        /// <summary>
        /// Half-extents: edge centres lie Width, Height or Depth away from Centre along the
        /// matching direction.
        /// </summary>
        public double Width { get; set; }
        public double Height { get; set; }
        public double Depth { get; set; }

        public Plane Plane
        {
            get
            {
                // None and Free both read back as Free, because only a fixed plane returns the
                // stored value.
                Plane result = Plane.Free;
                if (this.fixedPlane == true)
                {
                    result = plane;
                }
                else
                {
                    result = Plane.Free;
                }
                return result;
            }
            set
            {
                // Only the three axis planes fix the box; e.g. XZ stores width (1,0,0) and height
                // (0,0,1), giving the normal (1,0,0) x (0,0,1) = (0,-1,0).
                this.fixedPlane = value == Plane.XY || value == Plane.XZ || value == Plane.YZ;
                // The raw value is stored even when not fixed, but the getter hides it behind
                // Free.
                plane = value;
                // For None and Free the previous direction vectors are kept unchanged.
                if (this.fixedPlane == true)
                {
                    if (this.plane == Plane.XY)
                    {
                        this.DirectionWidth = new Vector3D(1, 0, 0);
                        this.DirectionHeight = new Vector3D(0, 1, 0);
                    }
                    else if (this.plane == Plane.XZ)
                    {
                        this.DirectionWidth = new Vector3D(1, 0, 0);
                        this.DirectionHeight = new Vector3D(0, 0, 1);
                    }
                    else if (this.plane == Plane.YZ)
                    {
                        this.DirectionWidth = new Vector3D(0, 1, 0);
                        this.DirectionHeight = new Vector3D(0, 0, 1);
                    }
                }
            }
        }

        public double Scale
        {
            get
            {
                return this.scale;
            }
            set
            {
                // Negative values are ignored without error, and setting the current value again
                // is a no-op.
                if (value >= 0 && this.scale != value)
                {
                    this.scale = value;
                }
            }
        }

        public double UnitMeters { get; set; }

        /// <summary>
        /// Horizontal DPI, read once by the static constructor and shared by all boxes through
        /// PixelSize.
        /// </summary>
        private static double dpix;

        //отстояние от видимого квадрата по высоте до координаты в проекции объекта
        public double VisibleHeight { get { return ViewDistanceToGeo(Size.Height) / 2; } }
        //отстояние от видимого квадрата по ширине до координаты в проекции объекта
        public double VisibleWidth { get { return ViewDistanceToGeo(Size.Width) / 2; } }

        /// <summary>
        /// Edge midpoints of the extent; since Width is a half-size, the left and right centres are
        /// 2 * Width apart.
        /// </summary>
        public Point3D ShowExtentBottomCentre { get { return this.Centre - this.directionHeight * this.Height; } }
        public Point3D ShowExtentLeftCentre { get { return this.Centre - this.directionWidth * this.Width; } }
        public Point3D ShowExtentRightCentre { get { return this.directionWidth * this.Width + this.Centre; } }
        public Point3D ShowExtentTopCentre { get { return this.directionHeight * this.Height + this.Centre; } }

        /// <summary>
        /// Depth limits lie along the plane normal, Depth either side of Centre.
        /// </summary>
        public Point3D ShowExtentDepthMaxCentre { get { return this.DirectionPlaneNormal * this.Depth + this.Centre; } }
        public Point3D ShowExtentDepthMinCentre { get { return this.Centre - this.DirectionPlaneNormal * this.Depth; } }

        /// <summary>
        /// Visible edges are measured from RectangleCentre, not Centre, using half the screen size
        /// converted to geographic distance.
        /// </summary>
        public Point3D VisibleBottom
        {
            get
            {
                return this.RectangleCentre.AddVector(-(this.directionHeight * this.VisibleHeight));
            }
        }
        public Point3D VisibleLeft
        {
            get
            {
                return this.RectangleCentre.AddVector(-(this.directionWidth * this.VisibleWidth));
            }
        }
        public Point3D VisibleRight
        {
            get
            {
                return this.RectangleCentre.AddVector(this.directionWidth * this.VisibleWidth);
            }
        }
        public Point3D VisibleTop
        {
            get
            {
                return this.RectangleCentre.AddVector(directionHeight * this.VisibleHeight);
            }
        }


        /// <summary>
        /// Each edge point is reduced to the one coordinate that differs from Centre; on XY with
        /// Centre (10,20,0) and Width 5, the right centre (15,20,0) differs only in X, so 15 is
        /// returned.
        /// </summary>
        public double ShowExtentBottomCentreOnShowPlane { get { return this.GetNotZeroCoord(ShowExtentBottomCentre - this.Centre, ShowExtentBottomCentre); } }
        public double ShowExtentLeftCentreOnShowPlane { get { return this.GetNotZeroCoord(ShowExtentLeftCentre - this.Centre, ShowExtentLeftCentre); } }
        public double ShowExtentRightCentreOnShowPlane { get { return this.GetNotZeroCoord(ShowExtentRightCentre - this.Centre, ShowExtentRightCentre); } }
        public double ShowExtentTopCentreOnShowPlane { get { return this.GetNotZeroCoord(ShowExtentTopCentre - this.Centre, ShowExtentTopCentre); } }


        /// <summary>
        /// Same reduction for the visible edges relative to RectangleCentre; in Free mode all of
        /// these return 0.
        /// </summary>
        public double VisibleBottomOnShowPlane { get { return this.GetNotZeroCoord(VisibleBottom - this.RectangleCentre, VisibleBottom); } }
        public double VisibleLeftOnShowPlane { get { return this.GetNotZeroCoord(VisibleLeft - this.RectangleCentre, VisibleLeft); } }
        public double VisibleRightOnShowPlane { get { return this.GetNotZeroCoord(VisibleRight - this.RectangleCentre, VisibleRight); } }
        public double VisibleTopOnShowPlane { get { return this.GetNotZeroCoord(VisibleTop - this.RectangleCentre, VisibleTop); } }
        /// <summary>
        /// Depth bounds use the plane normal, so on XY they return the Z of the two depth-limit
        /// points.
        /// </summary>
        public double VisibleDepthMin { get { return this.GetNotZeroCoord(ShowExtentDepthMinCentre - this.Centre, ShowExtentDepthMinCentre); } }
        public double VisibleDepthMax { get { return this.GetNotZeroCoord(ShowExtentDepthMaxCentre - this.Centre, ShowExtentDepthMaxCentre); } }

        /// <summary>
        /// Set by SaveCurrentWidthByHeightCoeff as Size.Width / Size.Height; 1 by default.
        /// </summary>
        public double WidthByHeightCoeff { get; set; }

        #endregion

        public ViewExtentBox()
        {
            Size = new Size(0, 0);
            RectangleCentre = Centre = new Point3D(0, 0, 0);
            // Set through the property so the XY direction vectors get assigned; otherwise both
            // directions would stay zero vectors.
            this.Plane = Plane.XY;
            Width = 0;
            Height = 0;
            Depth = 0;
            this.scale = 1;
            UnitMeters = 1;
            WidthByHeightCoeff = 1;
        }

        /// <summary>
        /// Reads the horizontal DPI of a Graphics over a small bitmap, once, before any box is
        /// created.
        /// </summary>
        static ViewExtentBox()
        {
            using (Bitmap bmp = new Bitmap(5, 5))
            {
                using (Graphics canvas = Graphics.FromImage(bmp))
                {
                    dpix = canvas.DpiX;
                }
            }
        }

        /// <summary>
        /// Copies fields directly rather than through setters, so directions and plane arrive as
        /// stored, without re-normalising or resetting directions from the plane.
        /// </summary>
        public ViewExtentBox(ViewExtentBox box)
        {
            Size = box.Size;
            Centre = box.Centre;
            RectangleCentre = box.RectangleCentre;
            this.scale = box.scale;
            this.UnitMeters = box.UnitMeters;
            this.plane = box.plane;
            this.Width = box.Width;
            this.Height = box.Height;
            this.Depth = box.Depth;
            this.fixedPlane = box.fixedPlane;
            this.directionWidth = box.directionWidth;
            this.directionHeight = box.directionHeight;
            this.WidthByHeightCoeff = box.WidthByHeightCoeff;
        }

        /// <summary>
        /// Closes from exceptions by checking that directed width is not parallel to directed height
        /// </summary>
        /// <param name="directionWidth"></param>
        /// <param name="directionHeight"></param>
        public void SetDirection(Vector3D directionWidth, Vector3D directionHeight)
        {
            // A zero cross product means the directions are parallel or one is zero, which is
            // rejected with ArgumentException.
            Vector3D crossProduct = Vector3D.CrossProduct(directionWidth, directionHeight);

            if (crossProduct.Length == 0)
            {
                throw new ArgumentException();
            }

            Vector3D directionHeightNew = directionHeight;
            double angleBetween = Vector3D.AngleBetween(directionWidth, directionHeight);

            // If not already perpendicular, height is rebuilt as (w x h) x w, in the same plane
            // and at right angles to the width; e.g. w=(1,0,0), h=(1,1,0): w x h=(0,0,1), then
            // (0,0,1) x (1,0,0)=(0,1,0).
            if (angleBetween != 90 && angleBetween != -90 && angleBetween != 270)
            {
                directionHeightNew = Vector3D.CrossProduct(crossProduct, directionWidth);
            }


            // Assigned through the setters so both are stored normalised.
            this.DirectionWidth = directionWidth;
            this.DirectionHeight = directionHeightNew;
        }

        /// <summary>
        /// Get show extent box scale
        /// </summary>
        /// <returns></returns>
        public double GetShowExtentScale()
        {
            // Takes the larger geographic half-extent per pixel, doubles it for the full extent,
            // scales by UnitMeters and divides by the pixel size in metres; e.g. Width 100, Height
            // 50, Size 200x200, UnitMeters 1, 96 DPI: max(0.5,0.25) * 2 / 0.000264583 is about
            // 3779.5.
            double result = 1;

            if (this.Size.Width > 0 && this.Size.Height > 0)
            {
                double horizontalFactor = (this.Width / this.Size.Width);
                double verticalFactor = (this.Height / this.Size.Height);

                //choosing horizontal or vertical factor which is largest 
                double factor = horizontalFactor > verticalFactor ? horizontalFactor : verticalFactor;

                result = factor * (2.0 * UnitMeters) / PixelSize;
            }

            // An empty Size keeps 1, and a zero result (Width and Height 0) or NaN also falls back
            // to 1.
            if (result == 0 || Double.IsNaN(result))
            {
                return 1;
            }

            return result;
        }

        /// <summary>
        /// Get view distance from geo distance
        /// </summary>
        /// <param name="dist"></param>
        /// <returns></returns>
        public double GeoDistanceToView(double dist)
        {
            // Inverse of ViewDistanceToGeo; at scale 1000, UnitMeters 1 and 96 DPI, 1 geographic
            // unit maps to 1 / (1000 * 0.000264583), about 3.78 pixels.
            return dist * UnitMeters / (scale * PixelSize);
        }

        public double ViewDistanceToGeo(double dist)
        {
            // Pixels to geographic units; one pixel at scale 1000 and 96 DPI is about 0.2646
            // units.
            return this.scale * PixelSize * dist / UnitMeters;
        }

        /// <summary>
        /// razn is the offset from the reference centre and p the point; returns p's coordinate on
        /// the one axis where the offset exceeds 0.1 in magnitude, or 0 when none does.
        /// </summary>
        public double GetNotZeroCoord(Vector3D razn, Point3D p)
        {
            // A Free orientation has no single axis to pick, so 0 is returned.
            if (this.Plane == Plane.Free)
            {
                return 0;
            }

            int count = 0;
            double mv = 0;

            // Offsets of 0.1 or less, and NaN components, count as no change on that axis.
            if (Math.Abs(razn.X) > .1 && !Double.IsNaN(razn.X))
            {
                count++;
                mv = p.X;
            }

            if (Math.Abs(razn.Y) > .1 && !Double.IsNaN(razn.Y))
            {
                count++;
                mv = p.Y;
            }

            if (Math.Abs(razn.Z) > .1 && !Double.IsNaN(razn.Z))
            {
                count++;
                mv = p.Z;
            }

            // An offset along more than one axis means the edge is not axis-aligned, which is
            // rejected with ArgumentException.
            if (count > 1)
            {
                throw new ArgumentException();
            }
            return mv;
        }

        /// <summary>
        /// GetMetric and GetScale are both 1 / (PixelSize * x), so each undoes the other:
        /// GetScale(GetMetric(s)) returns s.
        /// </summary>
        public static double GetMetric(double scale)
        {
            return 1 / (PixelSize * scale);
        }

        public static double GetScale(double metric)
        {
            return 1 / (PixelSize * metric);
        }

        public static double PixelSize
        {
            get
            {
                // Metres per inch divided by dots per inch gives one pixel's width in metres; at
                // 96 DPI that is about 0.000265.
                return 0.0254 / dpix;
            }
        }

        /// <summary>
        /// Get view box.
        /// </summary>
        /// <returns>view box</returns>
        public Rect3D GetViewBox()
        {
            // Full sizes along the width direction and the depth, both doubled from the
            // half-extents.
            double sw = 2 * this.Width;
            double sh = 2 * this.Depth;

            // Converts the degrees returned by AngleBetween to radians (pi / 180).
            double angleBetweenWidthAndXInRadians = Vector3D.AngleBetween(new Vector3D(1, 0, 0), this.DirectionWidth) * 0.017453292519943295;

            double widthXCos = Math.Cos(angleBetweenWidthAndXInRadians);
            double widthYSin = Math.Sin(angleBetweenWidthAndXInRadians);

            //actual bounding box of rotated scratch, projected on X and Y axes
            var deltaX = Math.Abs(Math.Abs(widthXCos) * sw + Math.Abs(widthYSin) * sh);
            var deltaY = Math.Abs(Math.Abs(widthYSin) * sw + Math.Abs(widthXCos) * sh);

            // The box is flat in Z and centred on Centre in X and Y; e.g. Width 10 and Depth 5
            // with width along X give a 20 by 10 rectangle.
            return new Rect3D(this.Centre.X - (deltaX * 0.5), this.Centre.Y - (deltaY * 0.5), 0, deltaX, deltaY, 0);
        }

        public void SaveCurrentWidthByHeightCoeff()
        {
            // Floating division, so a Size.Height of 0 gives infinity or NaN rather than an
            // exception.
            this.WidthByHeightCoeff = (Double)this.Size.Width / (Double)this.Size.Height;
        }

        public Int32 CompareTo(Object obj)
        {
            // Only tells equal (0) from unequal: every unequal box and every non-box object gives
            // -1 and null gives 1, so this defines no ordering.
            Int32 result = 1;

            ViewExtentBox other = obj as ViewExtentBox;

            if (obj != null)
            {
                result = this == other ? 0 : -1;
            }

            return result;
        }

        public static bool operator ==(ViewExtentBox obj1, ViewExtentBox obj2)
        {
            // Null on either side, including both, gives false.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Directions are normalised on copies, since Vector3D is a struct, so the stored
            // vectors are untouched.
            Vector3D dirWidthOne = obj1.directionWidth;
            dirWidthOne.Normalize();
            Vector3D dirWidthTwo = obj2.directionWidth;
            dirWidthTwo.Normalize();

            Vector3D dirHeightOne = obj1.directionHeight;
            dirHeightOne.Normalize();
            Vector3D dirHeightTwo = obj2.directionHeight;
            dirHeightTwo.Normalize();

            // Every value is compared exactly, doubles included, so tiny differences make boxes
            // unequal; Plane compares the getter, so None and Free boxes match.
            bool result = obj1.Width == obj2.Width && obj1.Height == obj2.Height && obj1.Depth == obj2.Depth && obj1.Centre == obj2.Centre && obj1.RectangleCentre == obj2.RectangleCentre &&
                obj1.Plane == obj2.Plane && obj1.Size == obj2.Size && dirWidthOne == dirWidthTwo && dirHeightOne == dirHeightTwo && obj1.scale == obj2.scale &&
                obj1.WidthByHeightCoeff == obj2.WidthByHeightCoeff && obj1.UnitMeters == obj2.UnitMeters;

            return result;
        }

        public static bool operator !=(ViewExtentBox obj1, ViewExtentBox obj2)
        {
            // Defined as the negation, so two null references count as unequal too.
            return !(obj1 == obj2);
        }
    }
}
