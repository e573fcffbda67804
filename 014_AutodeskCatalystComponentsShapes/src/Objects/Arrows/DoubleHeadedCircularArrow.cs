/*
 * Builds a circular arrow with a head at both ends from geometry supplied in a CircularArrowInfo
 * object. The size-only CreateShape returns an empty profile, so the outline comes only from the
 * object overload. That overload reads the arc endpoints, the head and tail extent points and the
 * two tip points from the info object, plus the inner and outer arcs. It chains them into one Path
 * and sizes the profile from the outer radii.
 */
using System;
using Autodesk.Catalyst.Components.Profiles.Objects;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Interfaces.Storage;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrows
{
    public class DoubleHeadedCircularArrow : Shape
    {
        public static Guid gUniqueIdentifier = new Guid("{1D9B57D6-F861-4B7D-A39E-17D90A9063F4}");
        private static DoubleHeadedCircularArrow gInstance = null;

        public DoubleHeadedCircularArrow(): base ()
        {
            this.Name = Autodesk.Catalyst.Components.Shapes.Properties.Resource.CircularArrowName;
            this.SmallBitmap = Autodesk.Catalyst.Components.Shapes.Properties.Resource.CircleArrow;
            this.LargeBitmap = Autodesk.Catalyst.Components.Shapes.Properties.Resource.CircleArrow;
        }

        public static Shape Instance
        {
            get
            {
                if (gInstance == null)
                {
                    gInstance = new DoubleHeadedCircularArrow();
                }
                return gInstance;
            }
        }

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

        /// <summary>
        /// Adds no path, so the returned Profile is empty; outBoundingBox simply echoes the input.
        /// </summary>
        public override Profile CreateShape(Size boundingBox, out Size outBoundingBox, bool isCircumscribe, IStorageProvider storageProvider)
        {
            outBoundingBox = boundingBox;
            Profile profile = new Profile(storageProvider);

            return profile;
        }
        /// <summary>
        /// A plain cast is used, so a non-null Obj of another type throws InvalidCastException,
        /// while a null Obj casts to null and returns null.
        /// </summary>
        public override Profile CreateShape(Object Obj, IStorageProvider storageProvider)
        {

            CircularArrowInfo circularArrowInfo = (CircularArrowInfo)Obj;
            if (circularArrowInfo == null)
            {
                return null;
            }

            Point2d outerTail, outerHead;
            Point2d innerTail, innerHead;
            Point2d headInnerExtent, headOuterExtent;
            Point2d tailInnerExtent, tailOuterExtent;
            Point2d tipPoint, tipTailPoint;

            outerTail = circularArrowInfo.GetTailOuterPoint();
            outerHead = circularArrowInfo.GetHeadOuterPoint();
            innerTail = circularArrowInfo.GetTailInnerPoint();
            innerHead = circularArrowInfo.GetHeadInnerPoint();
            circularArrowInfo.GetHeadExtentPoints(out headInnerExtent, out headOuterExtent);
            circularArrowInfo.GetTailExtentPoints(out tailInnerExtent, out tailOuterExtent);
            tipPoint = circularArrowInfo.GetTipPoint();
            tipTailPoint = circularArrowInfo.GetTailTipPoint();

            EllipArc2d alongInnerArc = circularArrowInfo.GetInnerArc();
            LineSeg2d line2 = new LineSeg2d(headOuterExtent, innerHead);
            LineSeg2d line3 = new LineSeg2d(tipPoint, headOuterExtent);
            LineSeg2d line4 = new LineSeg2d(headInnerExtent, tipPoint);
            LineSeg2d line5 = new LineSeg2d(outerHead, headInnerExtent);
            EllipArc2d alongOutterArc = circularArrowInfo.GetOutterArc();
            LineSeg2d line6 = new LineSeg2d(outerTail, tailInnerExtent);
            LineSeg2d line7 = new LineSeg2d(tailInnerExtent, tipTailPoint);
            LineSeg2d line8 = new LineSeg2d(tipTailPoint, tailOuterExtent);
            LineSeg2d line9 = new LineSeg2d(tailOuterExtent, innerTail);

            Profile profile = new Profile(storageProvider);
            Path path = new Path(storageProvider);

            // The entities are added so that neighbouring ones share points: the tail tip, the
            // tail's outer extent, then innerTail before the inner arc. After the arc come
            // innerHead, the head's outer extent, the tip, the head's inner extent and outerHead,
            // then the outer arc. Last are outerTail, the tail's inner extent and back to the tail
            // tip. Some segments are built in the opposite direction to this order.
            path.AddEntity(line8);
            path.AddEntity(line9);
            path.AddEntity(alongInnerArc);
            path.AddEntity(line2);
            path.AddEntity(line3);
            path.AddEntity(line4);
            path.AddEntity(line5);
            path.AddEntity(alongOutterArc);

            path.AddEntity(line6);
            path.AddEntity(line7);
            profile.AddPath(path);

            // The diameters are truncated to int and used for both boxes. Outer radii of 40.6 and
            // 25.3 give 81x50.
            Size sizeInfo = new Size((int)(circularArrowInfo.OuterMajorRadius * 2), (int)(circularArrowInfo.OuterMinorRadius * 2));
            profile.CircumscribedBoundingBox = sizeInfo;
            profile.InscribedBoundingBox = sizeInfo;

            //set the profile style
            profile.FilledStyle = FilledStyle.Line;
            return profile;
            
        }
    }
}
