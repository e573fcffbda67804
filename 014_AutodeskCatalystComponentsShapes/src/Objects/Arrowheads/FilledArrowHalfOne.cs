/*
 * Supplies a shared arrowhead shape whose outline is a filled right triangle lying on one side of
 * the axis through its tip. Callers get the single object through Instance and read its kind flags
 * and identifier through the Shape overrides. CreateShape builds a Profile with three line edges
 * in one path, both bounding boxes equal to the requested size, and a solid opaque fill.
 */
using System;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using System.Drawing;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Shapes.Properties;
using Autodesk.Catalyst.Components.Shapes.PlugIn;


namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    public class FilledArrowHalfOne : Shape
    {
        #region Private methods
        /// <summary>
        /// Private, so Instance is the only way to get an object; one resource image serves as both
        /// the small and the large bitmap.
        /// </summary>
        private FilledArrowHalfOne()
        {
            Name = Resource.FilledArrowHalfOneName;
            SmallBitmap = Statics.FilledArrowHalfOne;
            LargeBitmap = Statics.FilledArrowHalfOne;
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Created on the first read and kept in gInstance, so every later read returns that same
        /// object.
        /// </summary>
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new FilledArrowHalfOne();
                }

                return gInstance;
            }
        }

        /// <summary>
        /// Reports an arrowhead, neither a leader nor a general shape.
        /// </summary>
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
        /// Value returned by UniqueIdentifier; it differs from the identifiers of the other shapes
        /// here.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{FE904AE6-2D38-4e55-9952-B358AF62E5C9}");

        #endregion
        #region Private data members
        private static Shape gInstance = null;
        #endregion

        /// <summary>
        /// isCircumscribe is not read: the inscribed box, the circumscribed box and outBoundingBox
        /// all equal the requested box.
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
            // The tip is at the origin and both back corners are at the full width. Heights use
            // integer division, so a 20 x 10 box gives p2 (20, -5) and p3 (20, 0), and a height of
            // 7 gives -3.
            Point2d p2 = new Point2d(boundingBox.Width, -boundingBox.Height / 2);
            Point2d p3 = new Point2d(boundingBox.Width, 0);

            // The triangle's edges are tip to lower corner, tip to p3 along the axis, and the
            // vertical back edge from p3 to p2.
            LineSeg2d le1 = new LineSeg2d(p1, p2);
            LineSeg2d le2 = new LineSeg2d(p1, p3);
            LineSeg2d le3 = new LineSeg2d(p3, p2);



            path.AddEntity(le1);
            path.AddEntity(le2);
            path.AddEntity(le3);

            profile.AddPath(path);

            profile.CircumscribedBoundingBox = circumscribedBoundingBox;
            profile.InscribedBoundingBox = inscribedBoundingBox;
            // Marks the triangle for a solid opaque fill.
            profile.FilledStyle = FilledStyle.SolidOpaque;

            return profile;
        }
    }
}
