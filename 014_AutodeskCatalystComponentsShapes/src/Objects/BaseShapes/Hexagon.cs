using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes
{
    /// <summary>
    /// Represents a Hexagon shape.
    /// </summary>
    public class Hexagon : Shape
    {
        #region Fields
        /// <summary>
        /// Unique identifier for this shape.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{38C1CE46-6208-4D63-8C14-5857D407723F}");

        /// <summary>
        /// Object instance.
        /// </summary>
        private static Hexagon gInstance = null;
        #endregion

        #region Constructors
        public Hexagon()
        {
            Name = Properties.Resource.HexagonName;

            // Load static images
            SmallBitmap = PlugIn.Statics.Hexagon;
            LargeBitmap = PlugIn.Statics.Hexagon;
        }
        #endregion

        #region Properties
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new Hexagon();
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
            // With this ratio the top and bottom edges span (1 - multiplier) of the width. For a
            // width of 100 they run from about -27.43 to +27.43.
            double multiplier = 0.451416;  // (circumscribing circle diameter - inscribing circle diameter)/circumscribing circle diameter
            Size circumscribeSize = boundingBox;
            Size inscribeSize = boundingBox;

            // outBoundingBox reports the derived box, not the one passed in.
            if (isCircumscribe)
            {
                // Width example: a circumscribed width of 100 gives (int)(100 * 1.548584 / 2) =
                // 77.
                inscribeSize = new Size((int)((boundingBox.Width * (2 - multiplier)) / 2), boundingBox.Height / 2);   // radius minus multiplier * radius
                outBoundingBox = inscribeSize;
            }
            else
            {
                // Width example: an inscribed width of 77 gives (int)(154 / 1.548584) = 99.
                // Truncation in both directions means a round trip can lose a unit.
                circumscribeSize = new Size((int)(boundingBox.Width * 2 / (2 - multiplier)), boundingBox.Height * 2);   // radius/(radius - multiplier * radius)
                outBoundingBox = circumscribeSize;
            }

            Profile shapeProfile = new Profile(storageProvider);
            Path shapePath = new Path(storageProvider);
            Point2d center = new Point2d(0, 0);
            // The vertices are built from the circumscribed box. The side vertices sit on the x
            // axis at plus and minus half the width, using integer halving, so a width of 99 puts
            // them at -49 and 49.
            Point2d leftVertex = new Point2d(center.x - circumscribeSize.Width / 2, center.y);
            Point2d upperLeftVertex = new Point2d(center.x - (1 - multiplier) * circumscribeSize.Width / 2, center.y - circumscribeSize.Height / 2);
            Point2d upperRightVertex = new Point2d(center.x + (1 - multiplier) * circumscribeSize.Width / 2, center.y - circumscribeSize.Height / 2);
            Point2d rightVertex = new Point2d(center.x + circumscribeSize.Width / 2, center.y);
            Point2d lowerRightVertex = new Point2d(center.x + (1 - multiplier) * circumscribeSize.Width / 2, center.y + circumscribeSize.Height / 2);
            Point2d lowerLeftVertex = new Point2d(center.x - (1 - multiplier) * circumscribeSize.Width / 2, center.y + circumscribeSize.Height / 2);

            // The six segments run head to tail around the outline and end at leftVertex, closing
            // the hexagon.
            LineSeg2d entity1 = new LineSeg2d(leftVertex, upperLeftVertex);
            LineSeg2d entity2 = new LineSeg2d(upperLeftVertex, upperRightVertex);
            LineSeg2d entity3 = new LineSeg2d(upperRightVertex, rightVertex);
            LineSeg2d entity4 = new LineSeg2d(rightVertex, lowerRightVertex);
            LineSeg2d entity5 = new LineSeg2d(lowerRightVertex, lowerLeftVertex);
            LineSeg2d entity6 = new LineSeg2d(lowerLeftVertex, leftVertex);

            shapePath.AddEntity(entity1);
            shapePath.AddEntity(entity2);
            shapePath.AddEntity(entity3);
            shapePath.AddEntity(entity4);
            shapePath.AddEntity(entity5);
            shapePath.AddEntity(entity6);
            shapeProfile.AddPath(shapePath);

            // The profile always carries both boxes, whichever one the caller supplied.
            shapeProfile.CircumscribedBoundingBox = circumscribeSize;
            shapeProfile.InscribedBoundingBox = inscribeSize;

            return shapeProfile;
        }
        #endregion
    }
}
