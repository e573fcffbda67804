using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    /// <summary>
    /// Represents a ObliqueOne shape.
    /// </summary>
    public class ObliqueOne : Shape
    {
        #region Fields
        /// <summary>
        /// Unique identifier for this shape.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{D4D81232-A024-44a3-8D62-8F43B62F92DE}");

        /// <summary>
        /// Object instance.
        /// </summary>
        private static ObliqueOne gInstance = null;
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor is private, so the shared Instance is the only copy.
        /// </summary>
        private ObliqueOne()
        {
            Name = Properties.Resource.ObliqueOneName;

            // Load static images
            SmallBitmap = PlugIn.Statics.ObliqueOne;
            LargeBitmap = PlugIn.Statics.ObliqueOne;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Created on first read and then reused.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new ObliqueOne();
                }
                return gInstance;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Marked as an arrowhead only, not as a leader or a shape.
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
            // Both stored boxes equal the given size, and isCircumscribe has no effect.
            Size cBox = boundingBox;
            Size iBox = boundingBox;
            outBoundingBox = boundingBox;
            Profile shapeProfile = new Profile(storageProvider);
            Path shapePath = new Path(storageProvider);

            // Half of the smaller side, using integer halving. 40x20 gives 10 and 41x10 gives 5.
            int width = boundingBox.Width < boundingBox.Height ? boundingBox.Width : boundingBox.Height;
            width /= 2;

            Point2d center = new Point2d(0, 0);                          // Center of arrowhead
            // The stroke always runs at 45 degrees from (w,-w) to (-w,w), whatever the box's
            // aspect. For w = 10 it is about 28.3 long. It spans the smaller side in both
            // directions, so it stays within a non-square box.
            Point2d bottomRight = new Point2d(width, (double)-width);    // Bottom right vertex of arrowhead
            Point2d topLeft = new Point2d(-width, width);                // Top left vertex of arrowhead

            LineSeg2d topLine = new LineSeg2d(bottomRight, topLeft);

            shapePath.AddEntity(topLine);                       // Add line to path
            shapeProfile.AddPath(shapePath);                    // Add path to profile
            shapeProfile.CircumscribedBoundingBox = cBox;       // Add bounding box information
            shapeProfile.InscribedBoundingBox = iBox;
            shapeProfile.FilledStyle = FilledStyle.OpenHatch;  // Create hatched fill

            return shapeProfile;
        }
        #endregion
    }
}
