/*
 * Supplies an ellipse shape centred on the origin, reachable through the shared Instance or
 * through its public constructor. CreateShape treats the requested box either as the outer box the
 * ellipse fills or as the inner box that must fit inside it. It derives the other box with a
 * square-root-of-two factor, and builds one path holding a single elliptical arc sized to the
 * outer box.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Shapes.PlugIn;
using Autodesk.Catalyst.Components.Shapes.Properties;

namespace Autodesk.Catalyst.Components.Shapes.Objects.BaseShapes
{
    public class Ellipse : Shape
    {
        #region Public methods

        /// <summary>
        /// Public, so objects can exist besides the shared Instance; one image serves both bitmap
        /// sizes.
        /// </summary>
        public Ellipse()
        {
            Name = Resource.EllipseName;
            SmallBitmap = Statics.EllipseShape;
            LargeBitmap = Statics.EllipseShape;
        }

        /// <summary>
        /// Created on the first read and then returned from gInstance.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new Ellipse();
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

        public static Guid gUniqueIdentifier = new Guid("{1C64DD61-9863-4855-881E-1158AEE4309E}");

        #endregion
        #region Private data members
        private static Shape gInstance = null;
        #endregion
        #region Shape member

        /// <summary>
        /// The square-root-of-two factor holds because a centred box of W/sqrt(2) by H/sqrt(2) has
        /// its corners exactly on an ellipse with half-axes W/2 and H/2.
        /// </summary>
        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size inscribedBoundingBox = boundingBox;
            Size circumscribedBoundingBox = boundingBox;

            if (isCircumscribe == true)
            {
                // The requested box is the outer one. A 100 x 50 box gives 70.7 x 35.4, which the
                // int casts truncate to an inner box of 70 x 35; that inner box is also returned.
                inscribedBoundingBox = new Size((int)(boundingBox.Width / Math.Sqrt(2)), (int)(boundingBox.Height / Math.Sqrt(2)));
                outBoundingBox = inscribedBoundingBox;
            }
            else
            {
                // The requested box is the inner one. A 100 x 50 box becomes 141 x 70 after
                // truncation, and that outer box is returned.
                circumscribedBoundingBox = new Size((int)(boundingBox.Width * Math.Sqrt(2)), (int)(boundingBox.Height * Math.Sqrt(2)));
                outBoundingBox = circumscribedBoundingBox;
            }

            //Create the profile
            Profile profile = new Profile(storageProvider);

            //Create the profile path
            Autodesk.Catalyst.Components.Profiles.Objects.Path path = new Autodesk.Catalyst.Components.Profiles.Objects.Path(storageProvider);


            //Create Edge Entities For Path

            Point2d center = new Point2d(0, 0);
            // The half-axes come from the outer box by integer division, so 141 x 70 gives 70 and
            // 35.
            EllipArc2d ea = new EllipArc2d(center, circumscribedBoundingBox.Width / 2, circumscribedBoundingBox.Height / 2);



            path.AddEntity(ea);
            profile.AddPath(path);

            profile.CircumscribedBoundingBox = circumscribedBoundingBox;
            profile.InscribedBoundingBox = inscribedBoundingBox;

            return profile;
        }
        #endregion
    }
}
