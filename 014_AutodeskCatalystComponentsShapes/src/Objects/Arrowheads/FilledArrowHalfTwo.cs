/*
 * Defines an arrowhead shape that builds a filled triangle from a requested bounding box. Callers
 * get one shared object through Instance. CreateShape turns a Size into a Profile holding one
 * three-segment path, with both of the profile's bounding boxes set to the requested size. The
 * flags report it as an arrowhead rather than a leader or a general shape, and the fixed Guid
 * identifies this shape type.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrowheads
{
    public class FilledArrowHalfTwo : Shape
    {
        public static Guid gUniqueIdentifier = new Guid("{57EFACFF-0669-4ba2-9E65-9361FC43A896}");

        /// <summary>
        /// Private, so objects come only from Instance. It sets the display name and uses one
        /// bitmap for both icon sizes.
        /// </summary>
        private FilledArrowHalfTwo()
        {
            this.Name = Autodesk.Catalyst.Components.Shapes.Properties.Resource.FilledArrowHalfTwoName;
            this.SmallBitmap = Autodesk.Catalyst.Components.Shapes.PlugIn.Statics.FilledArrowHalfTwo;
            this.LargeBitmap = Autodesk.Catalyst.Components.Shapes.PlugIn.Statics.FilledArrowHalfTwo;
        }

        /// <summary>
        /// Created on the first read of Instance and returned on every later read.
        /// </summary>
        static private FilledArrowHalfTwo gInstance = null;
        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new FilledArrowHalfTwo();
                }

                return gInstance;
            }
        }

        public override bool IsArrowHead
        {
            get
            {
                return (true);
            }
        }
        public override bool IsLeader
        {
            get
            {
                return (false);
            }
        }
        public override bool IsShape
        {
            get
            {
                return (false);
            }
        }
        public override Guid UniqueIdentifier
        {
            get
            {
                return (FilledArrowHalfTwo.gUniqueIdentifier);
            }
        }

        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            Size circumscribedBoundingBox = boundingBox;
            Size inscribedBoundingBox = boundingBox;
            // The output box is the input box unchanged, whatever isCircumscribe is.
            outBoundingBox = boundingBox;

            Profile profile = new Profile(storageProvider);
            Path path = new Path(storageProvider);

            Point2d ptBase = new Point2d(0.0, 0.0);
            Point2d ptAlongX = new Point2d(circumscribedBoundingBox.Width, 0.0);
            // Size holds integers, so the tip height is integer-divided. A 20x10 box gives the
            // points (0,0), (20,0) and (20,5), so the triangle spans y from 0 to half the height.
            // A height of 7 gives 3.
            Point2d ptTip = new Point2d(circumscribedBoundingBox.Width, circumscribedBoundingBox.Height / 2);

            LineSeg2d lineSegTopWing = new LineSeg2d(ptBase, ptAlongX);
            LineSeg2d lineSegMiddleWing = new LineSeg2d(ptBase, ptTip);
            LineSeg2d lineSegLowerWing = new LineSeg2d(ptTip, ptAlongX);

            // The segments run from the base to the far corner, from the base to the tip, and from
            // the tip back to the far corner, so the path closes into one triangle.
            path.AddEntity(lineSegTopWing);
            path.AddEntity(lineSegMiddleWing);
            path.AddEntity(lineSegLowerWing);
            profile.AddPath(path);

            profile.CircumscribedBoundingBox = circumscribedBoundingBox;
            profile.InscribedBoundingBox = inscribedBoundingBox;
            // Marks the profile for a solid fill of the closed path.
            profile.FilledStyle = FilledStyle.SimpleFill;

            return (profile);
        }
    }
}
