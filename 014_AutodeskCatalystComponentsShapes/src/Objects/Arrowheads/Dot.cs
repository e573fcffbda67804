using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Math = System.Math;

using Autodesk.Catalyst.Components.Profiles;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    /// <summary>
    /// Represents base Dot shape
    /// </summary>
    public abstract class Dot : Shape
    {
        /// <summary>
        /// Sets the generic dot name, which subclass constructors then overwrite with their own
        /// name.
        /// </summary>
        public Dot()
            : base()
        {
            Name = Properties.Resource.Dot;
        }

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
            // Unlike Hexagon and Slot, outBoundingBox always equals the input box. Only the other
            // box stored on the profile is derived.
            outBoundingBox = boundingBox;

            // A square fits inside the circle with a ratio of the square root of 2. Circumscribed
            // 100 gives inscribed (int)70.71 = 70, and inscribed 70 gives circumscribed (int)98.99
            // = 98.
            if (isCircumscribe)
            {
                inscribeSize = new Size((int)(boundingBox.Width / Math.Sqrt(2)), (int)(boundingBox.Height / Math.Sqrt(2)));
            }
            else
            {
                circumscribeSize = new Size((int)(boundingBox.Width * Math.Sqrt(2)), (int)(boundingBox.Height * Math.Sqrt(2)));
            }

            Profile shapeProfile = new Profile(storageProvider);
            Path shapePath = new Path(storageProvider);
            // The radius comes from the smaller side of the circumscribed box, halved as an
            // integer, so 100x60 gives a radius of 30.
            double radius = circumscribeSize.Height < circumscribeSize.Width ? circumscribeSize.Height / 2 : circumscribeSize.Width / 2;
            Point2d center = new Point2d(0, 0);
            CircArc2d entity1 = new CircArc2d(center, radius);

            shapePath.AddEntity(entity1);                               // Add circle to path
            shapeProfile.AddPath(shapePath);                            // Add path to profile
            shapeProfile.CircumscribedBoundingBox = circumscribeSize;   // Add bounding box information
            shapeProfile.InscribedBoundingBox = inscribeSize;
            shapeProfile.FilledStyle = FilledStyle.FilledSolid;         // Create solid fill
            return shapeProfile;
        }
        #endregion
    }
}
