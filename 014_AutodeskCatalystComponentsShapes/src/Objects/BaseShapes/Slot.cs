/*
 * Builds a slot outline centred on the origin: two half-circle caps joined by a top line and a
 * bottom line. CreateShape first works out both the circumscribed and the inscribed box from
 * whichever one the caller passed. It then draws from the circumscribed box alone and stores both
 * boxes on the profile. Instance hands out one lazily built object, and the flags mark the slot as
 * a general shape rather than an arrowhead or leader.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes
{
    /// <summary>
    /// Represents a Slot shape.
    /// </summary>
    public class Slot : Shape
    {
        #region Fields
        /// <summary>
        /// Unique identifier for this shape.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{740BBA5D-1C0F-4635-9C80-B4AED198C4B1}");

        /// <summary>
        /// Object instance.
        /// </summary>
        private static Slot gInstance = null;
        #endregion

        #region Constructors
        public Slot()
        {
            Name = Properties.Resource.SlotName;

            // Load static images
            SmallBitmap = PlugIn.Statics.SlotShape;
            LargeBitmap = PlugIn.Statics.SlotShape;
        }
        #endregion

        #region Properties
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new Slot();
                }
                return gInstance;
            }
        }
        #endregion

        #region Overrides
        public override bool IsArrowHead
        {
            get { return false; }
        }

        public override bool IsLeader
        {
            get { return false; }
        }

        public override bool IsShape
        {
            get { return true; }
        }

        public override Guid UniqueIdentifier
        {
            get { return gUniqueIdentifier; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Creates a shape of given bounding box dimensions.
        /// </summary>
        /// <param name="boundingBox">Dimensions of size option.</param>
        /// <param name="outBoundingBox">Dimensions of bounding box containing the created shape.</param>
        /// <param name="isCircumscribe">false if inscribing size option.</param>
        /// <param name="storageProvider">A back-end storage interface.</param>
        /// <returns>Either circumscribed/inscribed shape based on the bounding box passed.</returns>
        /// <remarks>
        /// You can specify whether the bounding box in boundingBox parameter is circumscribing
        /// bounding box or inscribing bounding box.
        /// </remarks>
        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size circumscribeSize = boundingBox;
            Size inscribeSize = boundingBox;
            // Given the outer box, the inner box drops one cap diameter, which is the height, from
            // the width: 100x40 gives 60x40. A box no wider than tall has no straight part, so the
            // width falls to 1 and the height takes the old width.
            if (isCircumscribe)
            {
                if (boundingBox.Width > boundingBox.Height)
                    inscribeSize = new Size(boundingBox.Width - boundingBox.Height, boundingBox.Height);
                else
                    inscribeSize = new Size(1, boundingBox.Width);
                outBoundingBox = inscribeSize;
            }
            else
            {
                // Given the inner box, one cap diameter is added back to the width: 60x40 gives
                // 100x40, the reverse of the branch above.
                circumscribeSize = new Size(boundingBox.Width + boundingBox.Height, boundingBox.Height);
                outBoundingBox = circumscribeSize;
            }

            Profile shapeProfile = new Profile(storageProvider);
            Path path = new Path(storageProvider);

            Point2d center = new Point2d(0, 0);

            // Both halvings are integer divisions done before widening to double, so odd sizes
            // lose half a unit. For example, 101x41 gives radius 20 and offset 30, so the drawn
            // outline is 100 wide and 40 tall.
            double radius = circumscribeSize.Height / 2;
            int offset = circumscribeSize.Width / 2 - circumscribeSize.Height / 2;

            // A box narrower than tall would give a negative offset. Instead the caps shrink to
            // half the width and both arc centres sit on the origin.
            if (circumscribeSize.Width < circumscribeSize.Height)
            {
                radius = circumscribeSize.Width / 2;
                offset = 0;
            }

            Point2d leftCircleCenter = new Point2d(center.x - offset, center.y);
            Vector2d yAxisVec = new Vector2d(0, 1);
            CircArc2d halfCircleLeft = new CircArc2d(leftCircleCenter, yAxisVec, radius, 0, Math.PI, false);

            Point2d topLeft = new Point2d(center.x - offset, center.y - circumscribeSize.Height / 2);
            Point2d topRight = new Point2d(center.x + offset, center.y - circumscribeSize.Height / 2);
            Point2d bottomLeft = new Point2d(center.x - offset, center.y + circumscribeSize.Height / 2);
            Point2d bottomRight = new Point2d(center.x + offset, center.y + circumscribeSize.Height / 2);

            LineSeg2d topLine = new LineSeg2d(topLeft, topRight);
            LineSeg2d bottomLine = new LineSeg2d(bottomLeft, bottomRight);

            // Draw right half circle
            Point2d rightCenter = new Point2d(center.x + offset, center.y);
            // This arc has the same centre line, axis vector and 0 to pi range as the left cap. It
            // differs only in the final argument and in its centre at +offset.
            CircArc2d halfCircleRight = new CircArc2d(rightCenter, yAxisVec, radius, 0, Math.PI, true);

            path.AddEntity(halfCircleLeft);
            // Straight sides are added only when the box is wider than tall. A square box keeps
            // offset 0 and gets just the two arcs, so no zero-length lines are added.
            if (circumscribeSize.Width > circumscribeSize.Height)
            {
                path.AddEntity(topLine);
                path.AddEntity(bottomLine);
            }
            path.AddEntity(halfCircleRight);
            shapeProfile.AddPath(path);
            // Unlike the arrowheads, this method sets no FilledStyle, so the profile keeps
            // whatever the Profile constructor leaves.
            shapeProfile.CircumscribedBoundingBox = circumscribeSize;
            shapeProfile.InscribedBoundingBox = inscribeSize;
            return shapeProfile;
        }
        #endregion
    }
}
