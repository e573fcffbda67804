using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrows
{
    /// <summary>
    /// Represents a DoubleHeadedLinearArrow shape.
    /// </summary>
    public class DoubleHeadedLinearArrow : Shape
    {
        #region Fields
        /// <summary>
        /// Unique identifier for this shape.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{ECB08D65-6056-4509-80B5-B0A70A46BF69}");

        /// <summary>
        /// Object instance.
        /// </summary>
        private static DoubleHeadedLinearArrow gInstance = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Unlike the other shapes, this one takes its preview image straight from the resources
        /// rather than from Statics.
        /// </summary>
        public DoubleHeadedLinearArrow()
        {
            Name = Properties.Resource.LinearArrowName;

            // Load static images
            SmallBitmap = Properties.Resource.LinearArrow;
            LargeBitmap = Properties.Resource.LinearArrow;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Created on first read and then reused. The constructor is public, so separate instances
        /// can also exist.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new DoubleHeadedLinearArrow();
                }
                return gInstance;
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// All three flags are false, so this shape counts as neither an arrowhead, a leader nor a
        /// shape.
        /// </summary>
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
            // This overload adds no path and returns the box unchanged. The outline is built only
            // by the overload that takes a ShapeInfo.
            outBoundingBox = boundingBox;
            Profile shapeProfile = new Profile(storageProvider);
            return shapeProfile;
        }


        /// <summary>
        /// Creates a shape of given bounding box dimensions.
        /// </summary>
        /// <param name="Obj">Object containing all the shape related info.</param>
        /// <param name="storageProvider">A back-end storage interface.</param>
        /// <returns>Either circumscribed/inscribed shape based on the bounding box passed.</returns>
        public override Profile CreateShape(Object Obj, IStorageProvider storageProvider)
        {
            // The explicit cast throws for an object of another type. Only a null argument reaches
            // the null check and returns null.
            ShapeInfo sInfo = (ShapeInfo)Obj;
            if (sInfo == null)
                return null;
           // outBoundingBox is a copy of boundingBox, so both boxes stored on the profile end up
           // equal.
           SizeF boundingBox = sInfo.BoundingBox;
           SizeF outBoundingBox = sInfo.BoundingBox;
           // ShaftPoint sets the shaft corners at x = plus or minus shaftPt.x and y = plus or
           // minus shaftPt.y. The head barbs reach y = plus or minus half the height at those same
           // x values.
           Point2d shaftPt = sInfo.ShaftPoint;

            Profile shapeProfile = new Profile(storageProvider);
            Path shapePath = new Path(storageProvider);
            Point2d datumPoint = new Point2d(0, 0);
            // The outline visits the left tip, a barb, two shaft corners and a barb on the +y
            // side, then the right tip, and the mirrored points on the -y side. Example: with a
            // 100x40 box and shaftPt.y = 5, the tips are at x = -50 and x = 50, the barbs at y =
            // 20 and y = -20, and the shaft edges at y = 5 and y = -5.
            Point2d firstPoint = new Point2d(datumPoint.x - boundingBox.Width / 2, datumPoint.y);
            Point2d secondPoint = new Point2d(datumPoint.x + shaftPt.x, datumPoint.y + boundingBox.Height / 2);
            Point2d thirdPoint = new Point2d(datumPoint.x + shaftPt.x, datumPoint.y + shaftPt.y);
            Point2d fourthPoint = new Point2d(datumPoint.x - shaftPt.x, datumPoint.y + shaftPt.y);
            Point2d fifthPoint = new Point2d(datumPoint.x - shaftPt.x, datumPoint.y + boundingBox.Height / 2);
            Point2d sixthPoint = new Point2d(boundingBox.Width / 2, datumPoint.y);
            Point2d seventhPoint = new Point2d(datumPoint.x - shaftPt.x, datumPoint.y - boundingBox.Height / 2);
            Point2d eightPoint = new Point2d(datumPoint.x - shaftPt.x, datumPoint.y - shaftPt.y);
            Point2d ninthPoint = new Point2d(datumPoint.x + shaftPt.x, datumPoint.y - shaftPt.y);
            Point2d tenthPoint = new Point2d(datumPoint.x + shaftPt.x, datumPoint.y - boundingBox.Height / 2);


            // The ten segments chain head to tail, and the last one returns to firstPoint to close
            // the outline.
            LineSeg2d entity1 = new LineSeg2d(firstPoint, secondPoint);
            LineSeg2d entity2 = new LineSeg2d(secondPoint, thirdPoint);
            LineSeg2d entity3 = new LineSeg2d(thirdPoint, fourthPoint);
            LineSeg2d entity4 = new LineSeg2d(fourthPoint, fifthPoint);
            LineSeg2d entity5 = new LineSeg2d(fifthPoint, sixthPoint);
            LineSeg2d entity6 = new LineSeg2d(sixthPoint, seventhPoint);
            LineSeg2d entity7 = new LineSeg2d(seventhPoint, eightPoint);
            LineSeg2d entity8 = new LineSeg2d(eightPoint, ninthPoint);
            LineSeg2d entity9 = new LineSeg2d(ninthPoint, tenthPoint);
            LineSeg2d entity10 = new LineSeg2d(tenthPoint, firstPoint);
            
            shapePath.AddEntity(entity1);                       // Add line to path
            shapePath.AddEntity(entity2);                       // Add line to path
            shapePath.AddEntity(entity3);                       // Add line to path
            shapePath.AddEntity(entity4);                       // Add line to path
            shapePath.AddEntity(entity5);                       // Add line to path
            shapePath.AddEntity(entity6);                       // Add line to path
            shapePath.AddEntity(entity7);                       // Add line to path
            shapePath.AddEntity(entity8);                       // Add line to path
            shapePath.AddEntity(entity9);                       // Add line to path
            shapePath.AddEntity(entity10);                       // Add line to path
            shapeProfile.AddPath(shapePath);                    // Add path to profile
            // The float sizes are truncated when stored, so a width of 99.7 is stored as 99.
            shapeProfile.CircumscribedBoundingBox = new Size((int)boundingBox.Width, (int)boundingBox.Height);       // Add bounding box information
            shapeProfile.InscribedBoundingBox = new Size((int)outBoundingBox.Width, (int)outBoundingBox.Height);
            shapeProfile.FilledStyle = FilledStyle.FilledSolid;         // Create solid fill
            return shapeProfile;
        }
        #endregion
    }
}
