/*
 * Supplies a rectangle shape centred on the origin, reachable through the shared Instance or its
 * public constructor. It reports itself as a general shape rather than an arrowhead or a leader.
 * CreateShape builds one closed path of four line edges spanning the requested box, and uses that
 * same box as both the inscribed and the circumscribed size.
 */
using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Shapes.Properties;
using Autodesk.Catalyst.Components.Shapes.PlugIn;
using System.Drawing;
using Autodesk.Catalyst.Components.Core;

namespace Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes
{
    public class Rectangle : Shape
    {
        #region Public methods

        /// <summary>
        /// Public, so callers may create objects besides the shared one; the same image serves both
        /// bitmap sizes.
        /// </summary>
        public Rectangle()
        {
            Name = Resource.RectangleName;
            SmallBitmap = Statics.SquareShape;
            LargeBitmap = Statics.SquareShape;
        }

        /// <summary>
        /// Created lazily on the first read and then returned on every later read.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new Rectangle();
                }

                return gInstance;
            }
        }

        public override bool IsArrowHead
        {
            get
            {
                return false;
            }
        }

        public override bool IsLeader
        {
            get
            {
                return false;
            }
        }

        public override bool IsShape
        {
            get
            {
                return true;
            }
        }

        public override Guid UniqueIdentifier
        {
            get
            {
                return gUniqueIdentifier;
            }
        }

        /// <summary>
        /// Returned by UniqueIdentifier; it differs from the other shapes' identifiers here.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{7C35A3C1-CD08-4972-9D28-41EF9F58502C}");

        #endregion
        #region Private data members
        private static Shape gInstance = null;
        #endregion

        #region Shape member

        /// <summary>
        /// isCircumscribe is not read. A rectangle's inner and outer boxes are the same here, so
        /// every output equals the request.
        /// </summary>
        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size inscribedBoundingBox = boundingBox;
            Size circumscribedBoundingBox = boundingBox;
            outBoundingBox = boundingBox;

            //Create the profile
            Profile profile = new Profile(storageProvider);

            //Create the profile path
            Autodesk.Catalyst.Components.Profiles.Objects.Path path = new Autodesk.Catalyst.Components.Profiles.Objects.Path(storageProvider);


            //Create Edge Entities For Path

            Point2d center = new Point2d(0, 0);
            // Corners are offset by half the width and half the height using integer division. A 7
            // x 5 request therefore spans -3 to 3 and -2 to 2, giving a 6 x 4 outline, while even
            // sizes come out exact.
            Point2d pt1 = new Point2d(center.x - boundingBox.Width / 2, center.y - boundingBox.Height / 2);
            Point2d pt2 = new Point2d(center.x + boundingBox.Width / 2, center.y - boundingBox.Height / 2);
            Point2d pt3 = new Point2d(center.x - boundingBox.Width / 2, center.y + boundingBox.Height / 2);
            Point2d pt4 = new Point2d(center.x + boundingBox.Width / 2, center.y + boundingBox.Height / 2);

            // Edges go pt1, pt2, pt4, pt3 and back to pt1, tracing the perimeter in one direction.
            // Joining pt2 to pt3 instead would cut across the rectangle diagonally.
            Autodesk.Catalyst.Components.Core.Math.LineSeg2d le1 = new Autodesk.Catalyst.Components.Core.Math.LineSeg2d(pt1, pt2);
            Autodesk.Catalyst.Components.Core.Math.LineSeg2d le2 = new Autodesk.Catalyst.Components.Core.Math.LineSeg2d(pt2, pt4);
            Autodesk.Catalyst.Components.Core.Math.LineSeg2d le3 = new Autodesk.Catalyst.Components.Core.Math.LineSeg2d(pt4, pt3);
            Autodesk.Catalyst.Components.Core.Math.LineSeg2d le4 = new Autodesk.Catalyst.Components.Core.Math.LineSeg2d(pt3, pt1);



            path.AddEntity(le1);
            path.AddEntity(le2);
            path.AddEntity(le3);
            path.AddEntity(le4);
            profile.AddPath(path);

            profile.CircumscribedBoundingBox = circumscribedBoundingBox;
            profile.InscribedBoundingBox = inscribedBoundingBox;

            return profile;
        }

        #endregion
    }
}
