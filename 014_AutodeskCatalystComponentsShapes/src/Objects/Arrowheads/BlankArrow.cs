using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    /// <summary>
    /// Represents a BlankArrow shape.
    /// </summary>
    public class BlankArrow : Shape
    {
        #region Fields
        /// <summary>
        /// Unique identifier for this shape.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{1C3B283E-0138-47c0-9B44-D96C2D487242}");

        /// <summary>
        /// Object instance.
        /// </summary>
        private static BlankArrow gInstance = null;
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor is private, so Instance is the only way to obtain this shape.
        /// </summary>
        private BlankArrow()
        {
            Name = Properties.Resource.BlankArrowName;

            // Load static images
            SmallBitmap = PlugIn.Statics.BlankArrow;
            LargeBitmap = PlugIn.Statics.BlankArrow;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Built on first read and returned unchanged on every later read.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new BlankArrow();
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
            // The given box serves as both the circumscribed and the inscribed box, and
            // isCircumscribe has no effect.
            Size cBox = boundingBox;
            Size iBox = boundingBox;
            outBoundingBox = boundingBox;

            Profile shapeProfile = new Profile(storageProvider);
            Path shapePath = new Path(storageProvider);
            
            // The tip is at the origin and the base is at x = width, spanning plus and minus half
            // the height. A 40x20 box gives a base from (40,-10) to (40,10). Halving happens
            // before the cast, so a height of 21 still gives -10 and 10.
            Point2d vertex1 = new Point2d(0, 0);
            Point2d vertex2 = new Point2d(cBox.Width, (double)(-cBox.Height / 2));
            Point2d vertex3 = new Point2d(cBox.Width, (double)(cBox.Height / 2));

            LineSeg2d entity1 = new LineSeg2d(vertex1, vertex2);
            LineSeg2d entity2 = new LineSeg2d(vertex1, vertex3);
            LineSeg2d entity3 = new LineSeg2d(vertex3, vertex2);

            shapePath.AddEntity(entity1);                       // Add line to path
            shapePath.AddEntity(entity2);                       // Add line to path
            shapePath.AddEntity(entity3);                       // Add line to path
            shapeProfile.AddPath(shapePath);                    // Add path to profile
            shapeProfile.CircumscribedBoundingBox = cBox;       // Add bounding box information
            shapeProfile.InscribedBoundingBox = iBox;
            shapeProfile.FilledStyle = FilledStyle.OpenSolid;   // Create solid fill

            return shapeProfile;
        }
        #endregion
    }
}
