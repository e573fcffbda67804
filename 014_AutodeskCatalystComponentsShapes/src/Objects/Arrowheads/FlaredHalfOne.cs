/*
 * Defines five arrowhead shapes, each a singleton that builds a Profile outline from a requested
 * size. Every class creates its one instance on first read of Instance, reports itself as an
 * arrowhead and not a leader or general shape, and identifies itself by a fixed Guid. CreateShape
 * creates a Profile and a Path on the same storage provider, adds line segments or an arc to the
 * path, and adds the path to the profile. It then sets both bounding boxes and a fill style.
 * Coordinates are relative to the origin, which is either a vertex of the outline or its centre.
 */
using System;
using Autodesk.Catalyst.Components.Profiles.Objects;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Shapes.PlugIn;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    public class FlaredHalfOne : Shape
    {
        /// <summary>
        /// Returned by UniqueIdentifier; ShapeService uses that value as the dictionary key when
        /// this shape is registered and when it is looked up.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{2261BC9A-3B1F-49e1-AD40-A968C1536BC5}");
        private static FlaredHalfOne gInstance = null;

        /// <summary>
        /// Private, so Instance is the only way to get this shape; the same bitmap serves as both
        /// the small and the large icon.
        /// </summary>
        private FlaredHalfOne()
            : base()
        {
            this.Name = Autodesk.Catalyst.Components.Shapes.Properties.Resource.FlaredHalfOneName;
            this.SmallBitmap = Statics.FlaredHalfOne;
            this.LargeBitmap = Statics.FlaredHalfOne;
        }

        /// <summary>
        /// Built on the first read and stored in gInstance, so every later caller gets the same
        /// object.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new FlaredHalfOne();
                }
                return gInstance;
            }
        } 

        /// <summary>
        /// Together with IsLeader and IsShape returning false, this marks the class as an arrowhead
        /// only.
        /// </summary>
        public override bool IsArrowHead
        {
            get { return true; }
        }

        public override bool IsLeader
        {
            get { return false; }
        }

        public override bool IsShape
        {
            get { return false; }
        }

        public override Guid UniqueIdentifier
        {
            get { return gUniqueIdentifier; }
        }

        /// <summary>
        /// Builds a triangle from the origin to (Width, -Height/2) and to (3*Width/5, 0), closed by
        /// the segment between those two points. For a 50x20 box the vertices are (0,0), (50,-10)
        /// and (30,0). Both boxes are returned unchanged as the input size.
        /// </summary>
        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size circumscribeBox = boundingBox;
            Size inscribeBox = boundingBox;

            outBoundingBox = boundingBox;
            Profile profile = new Profile(storageProvider);
            Path path = new Path(storageProvider);
            
            Point2d rot = new Point2d(0, 0);
            // Height/2 is integer division, so an odd height such as 21 gives -10.
            Point2d upperRight = new Point2d(boundingBox.Width, -boundingBox.Height / 2);
            // The multiplication happens before the division, so Width 12 gives 36/5 = 7, not 12*0
            // = 0.
            Point2d right = new Point2d(boundingBox.Width * 3 / 5, 0);

            LineSeg2d line1 = new LineSeg2d(rot, upperRight);
            LineSeg2d line2 = new LineSeg2d(rot, right);
            LineSeg2d line3 = new LineSeg2d(right, upperRight);

            // For positive sizes every vertex has y at or below zero, so the outline lies on one
            // side of the x-axis.
            path.AddEntity(line1);
            path.AddEntity(line2);
            path.AddEntity(line3);
            profile.AddPath(path);
            profile.CircumscribedBoundingBox = circumscribeBox;
            profile.InscribedBoundingBox = inscribeBox;

            //set the profile style
            profile.FilledStyle = FilledStyle.Line;

            return profile;

        }
    }

    public class FilledDatumSixty : Shape
    {
        public static Guid gUniqueIdentifier = new Guid("{58D9CCBC-2501-4b94-895F-BDC50BA5A11A}");
        private static FilledDatumSixty gInstance = null;

        /// <summary>
        /// This constructor is public, so callers can make separate objects as well as using the
        /// shared Instance.
        /// </summary>
        public FilledDatumSixty(): base ()
        {
            this.Name = Autodesk.Catalyst.Components.Shapes.Properties.Resource.FilledDatumSixty;
            this.SmallBitmap = Statics.Datum60Filled;
            this.LargeBitmap = Statics.Datum60Filled;
        }

        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new FilledDatumSixty();
                }
                return gInstance;
            }
        }

        public override bool IsArrowHead
        {
            get { return true; }
        }

        public override bool IsLeader
        {
            get { return false; }
        }

        public override bool IsShape
        {
            get { return false; }
        }

        public override Guid UniqueIdentifier
        {
            get { return gUniqueIdentifier; }
        }

        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size circumscribeBox = boundingBox;
            Size inscribeBox = boundingBox;

            outBoundingBox = boundingBox;
            Profile profile = new Profile(storageProvider);
            Path path = new Path(storageProvider);

            Point2d tip, topTip, bottomTip;
            // Builds the largest equilateral triangle that fits, with its base on x=0 and its tip
            // on the positive x-axis. If the height limits it, the side equals Height and the tip
            // sits at Height*sqrt(3)/2. For a 100x50 box, 2*100/sqrt(3) is about 115.5, and 50 is
            // less than that. The result is corners (0,25) and (0,-25) with the tip at about
            // (43.3,0).
            if (boundingBox.Height < 2 * boundingBox.Width / Math.Sqrt(3))
            {
                topTip = new Point2d(0, boundingBox.Height / 2);
                bottomTip = new Point2d(0, -boundingBox.Height / 2);
                tip = new Point2d(boundingBox.Height * Math.Sqrt(3) / 2, 0);
            }
            else
            {
                // Here the width limits the triangle: the tip is at x=Width and each base corner
                // is Width/sqrt(3) from the axis. For a 30x60 box the corners are about (0,±17.32)
                // and the tip is (30,0).
                topTip = new Point2d(0, boundingBox.Width / Math.Sqrt(3));
                bottomTip = new Point2d(0, -boundingBox.Width / Math.Sqrt(3));
                tip = new Point2d(boundingBox.Width, 0);
            }
            //draw shape based on datum triangle

            LineSeg2d line1 = new LineSeg2d(tip, topTip);
            // The three segments join the tip, the top corner and the bottom corner into a closed
            // triangle.
            LineSeg2d line2 = new LineSeg2d(tip, bottomTip);
            LineSeg2d line3 = new LineSeg2d(bottomTip, topTip);
            path.AddEntity(line1);
            path.AddEntity(line2);
            path.AddEntity(line3);
            profile.AddPath(path);
            profile.CircumscribedBoundingBox = circumscribeBox;
            profile.InscribedBoundingBox = inscribeBox;

            //set the profile style
            profile.FilledStyle = FilledStyle.Line;
            
            return profile;
        }
    }

    public class ObliqueTwo : Shape
    {
        public static Guid gUniqueIdentifier = new Guid("{A634E8B6-3D50-44da-ADE1-B26FFDCCE802}");
        private static ObliqueTwo gInstance = null;

        private ObliqueTwo()
            : base()
        {
            this.Name = Autodesk.Catalyst.Components.Shapes.Properties.Resource.ObliqueTwoName;
            this.SmallBitmap = Statics.ObliqueTwo;
            this.LargeBitmap = Statics.ObliqueTwo;
        }

        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new ObliqueTwo();
                }
                return gInstance;
            }
        }

        public override bool IsArrowHead
        {
            get { return true; }
        }

        public override bool IsLeader
        {
            get { return false; }
        }

        public override bool IsShape
        {
            get { return false; }
        }

        public override Guid UniqueIdentifier
        {
            get { return gUniqueIdentifier; }
        }

        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size circumscribeBox = boundingBox;
            Size inscribeBox = boundingBox;

            outBoundingBox = boundingBox;
            Profile profile = new Profile(storageProvider);
            Path path = new Path(storageProvider);

            // The half-length is half the smaller side, with integer division. A 10x6 box gives 3,
            // so the line runs from (-3,-3) to (3,3). That spans 6 in both axes, within the box's
            // 6-unit height.
            int min = boundingBox.Width < boundingBox.Height ? boundingBox.Width : boundingBox.Height;
            min /= 2;

            // Both endpoints have equal x and y magnitude, so the single segment passes through
            // the origin at 45 degrees.
            Point2d upperRight = new Point2d(min, min);
            Point2d lowerLeft = new Point2d(-min, -min);

            LineSeg2d line1 = new LineSeg2d(upperRight, lowerLeft);
            path.AddEntity(line1);
            profile.AddPath(path);
            profile.CircumscribedBoundingBox = circumscribeBox;
            profile.InscribedBoundingBox = inscribeBox;

            //set the profile style
            profile.FilledStyle = FilledStyle.Dot;
            
            return profile;
        }
    }

    public class Origin : Shape
    {
        public static Guid gUniqueIdentifier = new Guid("{1E1A9258-5A5F-453f-A172-77186A54C88F}");
        private static Origin gInstance = null;

        private Origin()
            : base()
        {
            this.Name = Autodesk.Catalyst.Components.Shapes.Properties.Resource.OriginName;
            this.SmallBitmap = Statics.Origin;
            this.LargeBitmap = Statics.Origin;
        }

        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new Origin();
                }
                return gInstance;
            }
        }

        public override bool IsArrowHead
        {
            get { return true; }
        }

        public override bool IsLeader
        {
            get { return false; }
        }

        public override bool IsShape
        {
            get { return false; }
        }

        public override Guid UniqueIdentifier
        {
            get { return gUniqueIdentifier; }
        }

        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size circumscribeBox = boundingBox;
            Size inscribeBox = boundingBox;
            outBoundingBox = boundingBox;
            // The input box is treated as the outer box when isCircumscribe is true, and as the
            // inner box otherwise. The other box is derived by a factor of sqrt(2). outBoundingBox
            // stays the input size in both cases.
            if (isCircumscribe)
            {
                // Each side is divided by sqrt(2) and truncated. A 100x80 box gives an inner box
                // of 70x56.
                inscribeBox = new Size((int)(boundingBox.Width / Math.Sqrt(2)), (int)(boundingBox.Height / Math.Sqrt(2)));
            }
            else
            {
                // Each side is multiplied by sqrt(2) and truncated. A 100x80 box gives an outer
                // box of 141x113.
                circumscribeBox = new Size((int)(boundingBox.Width * Math.Sqrt(2)), (int)(boundingBox.Height * Math.Sqrt(2)));
            }
            Profile profile = new Profile(storageProvider);
            Path path = new Path(storageProvider);

            // Half the smaller outer side, computed in integer arithmetic before widening to
            // double. A 141x113 outer box gives 56.
            double min = circumscribeBox.Height < circumscribeBox.Width ? circumscribeBox.Height / 2 : circumscribeBox.Width / 2;

            Point2d center = new Point2d(0, 0);
            // The arc is centred on the origin, with min as its size argument, so the circle is
            // sized from the outer box.
            CircArc2d origin = new CircArc2d(center, min);
            path.AddEntity(origin);
            profile.AddPath(path);
            profile.CircumscribedBoundingBox = circumscribeBox;
            profile.InscribedBoundingBox = inscribeBox;

            //set the profile style
            profile.FilledStyle = FilledStyle.Dot;

            return profile;
        }
    }

    public class FilledArrow : Shape
    {
        public static Guid gUniqueIdentifier = new Guid("{F5276D6F-8EE5-4178-BFB9-1C41637F4b34}");
        private static FilledArrow gInstance = null;

        public FilledArrow(): base ()
        {
            this.Name = Autodesk.Catalyst.Components.Shapes.Properties.Resource.FilledArrowName;
            this.SmallBitmap = Statics.FilledArrow;
            this.LargeBitmap = Statics.FilledArrow;
        }

        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new FilledArrow();
                }
                return gInstance;
            }
        } 

        public override bool IsArrowHead
        {
            get { return true; }
        }

        public override bool IsLeader
        {
            get { return false; }
        }

        public override bool IsShape
        {
            get { return false; }
        }

        public override Guid UniqueIdentifier
        {
            get { return gUniqueIdentifier; }
        }

        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size circumscribeBox = boundingBox;
            Size inscribeBox = boundingBox;

            outBoundingBox = boundingBox;
            Profile profile = new Profile (storageProvider);
            Path path = new Path (storageProvider);

            Point2d rot = new Point2d(0, 0);
            // The tip is at the origin and the base is the vertical segment at x=Width spanning y
            // from -Height/2 to Height/2. A 40x20 box gives (0,0), (40,-10) and (40,10).
            Point2d upperRight = new Point2d(boundingBox.Width, -boundingBox.Height / 2);
            Point2d lowerRight = new Point2d(boundingBox.Width, boundingBox.Height / 2);

            LineSeg2d line1 = new LineSeg2d(rot, upperRight);
            LineSeg2d line2 = new LineSeg2d(rot, lowerRight);
            LineSeg2d line3 = new LineSeg2d(lowerRight, upperRight);

            path.AddEntity(line1);
            path.AddEntity(line2);
            path.AddEntity(line3);
            profile.AddPath(path);
            profile.CircumscribedBoundingBox = circumscribeBox;
            profile.InscribedBoundingBox = inscribeBox;

            //set the profile style
            profile.FilledStyle = FilledStyle.Line;
            
            return profile;
        }
    }
}
