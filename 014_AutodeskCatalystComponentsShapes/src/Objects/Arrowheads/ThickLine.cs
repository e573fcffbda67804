/*
 * Provides a thick-line arrowhead: a narrow rectangle of fixed width standing on the y-axis, with
 * a height taken from the requested size. Like the other arrowheads, it is a singleton reached
 * through Instance and keyed by a fixed Guid. CreateShape fills one Path with the four sides, adds
 * it to a new Profile, and returns both bounding boxes equal to the input size.
 */
using System;
using Autodesk.Catalyst.Components.Profiles.Objects;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Shapes.PlugIn;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    public class ThickLine : Shape
    {
        public static Guid gUniqueIdentifier = new Guid("{1BD766AC-9AED-4b3e-BC28-7429DBB0A9C9}");
        private static ThickLine gInstance = null;
        /// <summary>
        /// The rectangle's width along x, in the same units as the bounding box; it does not depend
        /// on the requested size.
        /// </summary>
        private static int THICK = 4;

        private ThickLine()
            : base()
        {
            this.Name = Autodesk.Catalyst.Components.Shapes.Properties.Resource.ThickLineName;
            this.SmallBitmap = Statics.ThickLine;
            this.LargeBitmap = Statics.ThickLine;
        }

        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new ThickLine();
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

            Point2d rot = new Point2d(0, 0);
            // The bar's half-length is half the smaller side, with integer division. A 20x10 box
            // gives 5, so the bar runs from y=-5 to y=5. A 15x6 box gives 3.
            int min = boundingBox.Width < boundingBox.Height ? boundingBox.Width : boundingBox.Height;

            min /= 2;
            // The corners go from x=0 to x=THICK and from y=-min to y=min. A 20x10 box gives
            // (0,-5), (4,-5), (4,5) and (0,5).
            Point2d upperLeft = new Point2d(rot.x, rot.y - min);
            Point2d upperRight = new Point2d(rot.x + THICK, rot.y - min);
            Point2d lowerRight = new Point2d(rot.x + THICK, rot.y + min);
            Point2d lowerLeft = new Point2d(rot.x, rot.y + min);

            // Each segment starts where the previous one ended, and the last returns to upperLeft,
            // so the four sides form one closed loop.
            LineSeg2d line1 = new LineSeg2d(upperLeft, upperRight);
            LineSeg2d line2 = new LineSeg2d(upperRight, lowerRight);
            LineSeg2d line3 = new LineSeg2d(lowerRight, lowerLeft);
            LineSeg2d line4 = new LineSeg2d(lowerLeft, upperLeft);
            path.AddEntity(line1);
            path.AddEntity(line2);
            path.AddEntity(line3);
            path.AddEntity(line4);
            profile.AddPath(path);
            profile.CircumscribedBoundingBox = circumscribeBox;
            profile.InscribedBoundingBox = inscribeBox;

            //set the profile style
            profile.FilledStyle = FilledStyle.Line;
            
            return profile;
        }
    }
}
