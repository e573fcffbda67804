/*
 * Supplies a rhombus shape centred on the origin, reachable through the shared Instance or its
 * public constructor. CreateShape treats the requested box either as the outer box whose side
 * midpoints are the rhombus vertices, or as the inner box that must fit inside the rhombus. It
 * derives the other box by halving or doubling, and builds one closed path of four line edges.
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
    public class Rhombus : Shape
    {
        #region Public methods

        /// <summary>
        /// Public, so objects besides the shared Instance can exist; one image serves both bitmap
        /// sizes.
        /// </summary>
        public Rhombus()
        {
            Name = Resource.RhombusName;
            SmallBitmap = Statics.RhombusShape;
            LargeBitmap = Statics.RhombusShape;
        }

        /// <summary>
        /// Created on the first read; after that the cached gInstance is returned.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new Rhombus();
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
        /// Returned by UniqueIdentifier.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{19C6D28C-C5DA-405C-97FB-C7C6D27E54A5}");

        #endregion
        #region Private data members
        private static Shape gInstance = null;
        #endregion
        #region Shape member

        /// <summary>
        /// Halving and doubling work because a centred box of W/2 by H/2 has its corner at (W/4,
        /// H/4), which lies on the rhombus edge where x/(W/2) + y/(H/2) = 1.
        /// </summary>
        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size inscribedBoundingBox = boundingBox;
            Size circumscribedBoundingBox = boundingBox;

            if (isCircumscribe == true)
            {
                // The requested box is the outer one. A 100 x 60 box gives an inner box of 50 x
                // 30, which is returned; odd sizes truncate, so 101 becomes 50.
                inscribedBoundingBox = new Size(boundingBox.Width / 2, boundingBox.Height / 2);
                outBoundingBox = inscribedBoundingBox;
            }
            else
            {
                // The requested box is the inner one. A 50 x 30 box gives an outer box of 100 x
                // 60, which is returned.
                circumscribedBoundingBox = new Size(boundingBox.Width * 2, boundingBox.Height * 2);
                outBoundingBox = circumscribedBoundingBox;
            }

            //Create the profile
            Profile profile = new Profile(storageProvider);

            //Create the profile path
            Autodesk.Catalyst.Components.Profiles.Objects.Path path = new Autodesk.Catalyst.Components.Profiles.Objects.Path(storageProvider);


            //Create Edge Entities For Path

            Point2d center = new Point2d(0, 0);
            // The vertices sit at the middle of each side of the outer box; for 100 x 60 they are
            // (-50, 0), (0, -30), (50, 0) and (0, 30).
            Point2d pt1 = new Point2d(center.x - circumscribedBoundingBox.Width / 2, center.y);
            Point2d pt2 = new Point2d(center.x, center.y - circumscribedBoundingBox.Height / 2);
            Point2d pt3 = new Point2d(center.x + circumscribedBoundingBox.Width / 2, center.y);
            Point2d pt4 = new Point2d(center.x, center.y + circumscribedBoundingBox.Height / 2);

            // The edges link pt1 to pt4 in order and then back to pt1, so the path closes around
            // the rhombus.
            Autodesk.Catalyst.Components.Core.Math.LineSeg2d le1 = new Autodesk.Catalyst.Components.Core.Math.LineSeg2d(pt1, pt2);
            Autodesk.Catalyst.Components.Core.Math.LineSeg2d le2 = new Autodesk.Catalyst.Components.Core.Math.LineSeg2d(pt2, pt3);
            Autodesk.Catalyst.Components.Core.Math.LineSeg2d le3 = new Autodesk.Catalyst.Components.Core.Math.LineSeg2d(pt3, pt4);
            Autodesk.Catalyst.Components.Core.Math.LineSeg2d le4 = new Autodesk.Catalyst.Components.Core.Math.LineSeg2d(pt4, pt1);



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
