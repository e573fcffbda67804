/*
 * Supplies a shared arrowhead shape with a flared outline: a quadrilateral with its tip at the
 * origin and a notch cut into its back. Instance hands out one lazily created object, and the
 * overrides report it as an arrowhead with a fixed identifier. CreateShape builds a solid opaque
 * Profile holding one closed path of four line edges.
 */
using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using System.Drawing;
using Autodesk.Catalyst.Components.Shapes.Properties;
using Autodesk.Catalyst.Components.Shapes.PlugIn;
using Autodesk.Catalyst.Components.Core;


namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    public class Flared : Shape
    {
        #region Private methods
        /// <summary>
        /// Only Instance creates objects; one resource image serves both bitmap sizes.
        /// </summary>
        private Flared()
        {
            Name = Resource.FlaredName;
            SmallBitmap = Statics.Flared;
            LargeBitmap = Statics.Flared;
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Built on the first read and cached in gInstance.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new Flared();
                }

                return gInstance;
            }
        }

        public override bool IsArrowHead
        {
            get
            {
                return true;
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
                return false;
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
        /// Returned by UniqueIdentifier.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{EDAFE509-EE6F-4ee7-845E-4306270A5D1D}");

        #endregion
        #region Private data members
        private static Shape gInstance = null;
        #endregion



        /// <summary>
        /// isCircumscribe is ignored; the inscribed size, the circumscribed size and the output
        /// size all equal the requested box.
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

            Point2d p1 = new Point2d(0, 0);
            // With a 20 x 10 box the points are the tip (0, 0), the barbs (20, -5) and (20, 5),
            // and the notch (12, 0), three fifths of the way along the width.
            Point2d p2 = new Point2d(boundingBox.Width, -boundingBox.Height / 2);
            // Multiplying before dividing keeps more precision with integers: a width of 7 gives
            // 21 / 5 = 4, whereas 7 / 5 * 3 would give 3.
            Point2d p3 = new Point2d(boundingBox.Width * 3 / 5, 0);
            Point2d p4 = new Point2d(boundingBox.Width, boundingBox.Height / 2);

            // The edges run tip, lower barb, notch, upper barb and back to the tip, so the path
            // closes on itself.
            LineSeg2d le1 = new LineSeg2d(p1, p2);
            LineSeg2d le2 = new LineSeg2d(p2, p3);
            LineSeg2d le3 = new LineSeg2d(p3, p4);
            LineSeg2d le4 = new LineSeg2d(p4, p1);


            path.AddEntity(le1);
            path.AddEntity(le2);
            path.AddEntity(le3);
            path.AddEntity(le4);

            profile.AddPath(path);

            profile.CircumscribedBoundingBox = circumscribedBoundingBox;
            profile.InscribedBoundingBox = inscribedBoundingBox;
            profile.FilledStyle = FilledStyle.SolidOpaque;

            return profile;
        }
    }
}
