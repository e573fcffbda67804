/*
 * Turns a CircularArrowInfo into the closed outline of a curved arrow. The size-based CreateShape
 * returns only an empty profile, so the real geometry comes through the object overload. That
 * overload asks the info object for the tail, head, head-extent and tip points and its two
 * elliptical arcs, and chains seven entities into a single path. It stores the info's bounding
 * size on the profile and gives it an outlined style. Instance hands out one shared object,
 * created on first access.
 */
using System;
using System.Drawing;

using Autodesk.Catalyst.Components.Profiles.Objects;
using Autodesk.Catalyst.Components.Core.Math;
 using Autodesk.Catalyst.Components.Shapes.Properties;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrows
{
    public class CircularArrow : Shape
    {
        #region Constructors

        /// <summary>
        /// The constructor is public, unlike the constructors of the other shapes here, so callers
        /// can create more instances besides the shared one.
        /// </summary>
        public CircularArrow()
        {
            Name = Resource.CircularArrowName;
            SmallBitmap = Resource.CircleArrow;
            LargeBitmap = Resource.CircleArrow;
        }

        #endregion Constructors

        public static Shape Instance
        {
            get
            {
                if( gInstance == null )
                {
                    gInstance = new CircularArrow();
                }
                return gInstance;
            }
        }

        #region implementation

        /// <summary>
        /// Returns false for arrowhead, leader and shape alike.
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

        /// <summary>
        /// A size alone carries no arc geometry, so the result is an empty profile and
        /// outBoundingBox echoes the input.
        /// </summary>
        public override Profile CreateShape( Size boundingBox, out Size outBoundingBox, bool isCircumscribe, Interfaces.Storage.IStorageProvider storageProvider )
        {
            outBoundingBox = boundingBox;
            var profile = new Profile(storageProvider);

            return profile;
        }

        public override Profile CreateShape( object Obj, Interfaces.Storage.IStorageProvider storageProvider )
        {
            // The direct cast throws InvalidCastException for an object of any other type. Only a
            // null argument reaches the null check, and it yields a null profile.
            var circularArrow = (CircularArrowInfo)Obj;
            if( circularArrow == null )
            {
                return null;
            }

            //outer start point
            Point2d outerStartPoint = circularArrow.GetTailOuterPoint();

            //outer stop point
            Point2d outerStopPoint = circularArrow.GetHeadOuterPoint();

            //inner start point
            Point2d innerStartPoint = circularArrow.GetTailInnerPoint();

            //inner stop point
            Point2d innerStopPoint = circularArrow.GetHeadInnerPoint();

            //head extent points
            Point2d headExtentOutterPoint, headExtentInnerPoint;
            // One call gives both head extent points: the outer head point pushed outward and the
            // inner head point pushed inward, each by HeadExtent along the head's radial line.
            circularArrow.GetHeadExtentPoints( out headExtentOutterPoint, out headExtentInnerPoint );

            //arrow tip point
            Point2d tipPoint = circularArrow.GetTipPoint();

            //tail line: tail inner point & tail outer point
            var startLine = new LineSeg2d( innerStartPoint, outerStartPoint );

            //inner arc
            var innerArc = circularArrow.GetInnerArc();

            //start connector line: inner head extent point & inner head point
            var line1 = new LineSeg2d( headExtentInnerPoint, innerStopPoint );

            //end connector line: tip point & inner head extent point
            var line2 = new LineSeg2d( tipPoint, headExtentInnerPoint );

            //end line: outer head extent point & tipPoint
            var line3 = new LineSeg2d( headExtentOutterPoint, tipPoint );

            //end line: outer head point & outer head extent point
            var line4 = new LineSeg2d( outerStopPoint, headExtentOutterPoint );

            //outter arc
            var outerArc = circularArrow.GetOutterArc();

            // A new profile and path are created for each call, so no geometry is shared between
            // results.
            var profile = new Profile(storageProvider);
            var path = new Path(storageProvider);

            // The seven entities form one closed loop: the tail edge, the inner arc from tail to
            // head, then out to the inner extent, on to the tip, back to the outer extent, in to
            // the outer head point, and the outer arc back to the tail. Some segments are stored
            // against this order of travel, such as line2 from tip to inner extent.
            path.AddEntity( startLine );
            path.AddEntity( innerArc );
            path.AddEntity( line1 );
            path.AddEntity( line2 );
            path.AddEntity( line3 );
            path.AddEntity( line4 );
            path.AddEntity( outerArc );
            profile.AddPath( path );

            // Both the circumscribed and the inscribed box take the info's computed size.
            Size boundingBox = circularArrow.GetBoundingBox();
            profile.CircumscribedBoundingBox =  boundingBox;
            profile.InscribedBoundingBox =  boundingBox;
            // Outlined, unlike the NotFilled style of the blank datum arrowhead.
            profile.FilledStyle = FilledStyle.Outlined;

            return profile;
        }
        #endregion Abstract_Methods

        #region Variables

        /// <summary>
        /// The identifier returned by UniqueIdentifier; gInstance holds the shared object.
        /// </summary>
        public static Guid gUniqueIdentifier = new Guid("{2AC665CB-E27D-4707-90CF-2813B71D9086}");
        private static CircularArrow gInstance = null;

        #endregion Variables
    }
}
