/*
 * Holds the geometry of a curved arrow lying on a pair of ellipses centred at the origin, and
 * answers point, arc and size queries from it. The constructor derives the inner radii and the
 * head dimensions from the outer radii and a band width. Every query then recomputes its result
 * from the current property values, so a change made through a setter affects all later answers.
 * Points follow centre + cos(a)·(−major, 0) + sin(a)·(0, minor), so angle 0 lies on the negative x
 * axis and angles increase toward positive y. StartAngle marks the tail and EndAngle the head.
 */
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Shapes.Objects.Arrows
{
    public class CircularArrowInfo
    {
        #region Protected Variables

        /// <summary>
        /// The fraction of the band width by which the head sticks out beyond each side of the
        /// band.
        /// </summary>
        private const double FACTOR_EXTENT = 0.6;

        /// <summary>
        /// Never reassigned in this class, so every point is relative to the origin.
        /// </summary>
        private Point2d mCenterPoint = Point2d.kOrigin;

        #endregion Protected Variables

        #region Public Variable

        private double mStartAngle;
        /// <summary>
        /// The only constructor always replaces these default values.
        /// </summary>
        private double mOuterMajorRadius = 1.5;
        private double mOuterMinorRadius = 1.5;
        private double mInnerMajorRadius;
        private double mInnerMinorRadius;

        private double mEndAngle = Math.PI;

        private double mHeadHeight;
        private double mHeadExtent;

        #endregion Public Variable

        #region public Constructors

        /// <summary>
        /// constructor
        /// </summary>
        public CircularArrowInfo( double majorRadius, double minorRadius, double startAngle,
            double endAngle, double majorWidth )
        {
            mOuterMajorRadius = majorRadius;
            mOuterMinorRadius = minorRadius;
            mStartAngle = startAngle;
            mEndAngle = endAngle;
            // The inner minor radius shrinks by the width scaled by minor/major, which keeps the
            // inner and outer ellipses in proportion. Major 10, minor 5 and width 2 give inner
            // major 8 and inner minor 5 − 2·5/10 = 4. The head then sticks out 2·0.6 = 1.2 on each
            // side, and its height is (2/2 + 1.2)·5/10 = 1.1. A zero majorRadius makes these
            // divisions give infinity or NaN rather than throw.
            mInnerMajorRadius = mOuterMajorRadius - majorWidth;
            mInnerMinorRadius = mOuterMinorRadius - ( majorWidth * mOuterMinorRadius / mOuterMajorRadius );

            mHeadExtent = majorWidth * FACTOR_EXTENT;
            mHeadHeight = (majorWidth / 2 + mHeadExtent) * mOuterMinorRadius / mOuterMajorRadius;
        }

        #endregion public Constructors

        #region Public Properties

        public double InnerMajorRadius
        {
            get { return mInnerMajorRadius; }
            set { mInnerMajorRadius = value; }
        }

        public double InnerMinorRadius
        {
            get { return mInnerMinorRadius; }
            set { mInnerMinorRadius = value; }
        }

        public double EndAngle
        {
            get { return mEndAngle; }
            set { mEndAngle = value; }
        }

        public double OuterMajorRadius
        {
            get { return mOuterMajorRadius; }
            set { mOuterMajorRadius = value; }
        }

        public double OuterMinorRadius
        {
            get { return mOuterMinorRadius; }
            set { mOuterMinorRadius = value; }
        }

        public double HeadHeight
        {
            get { return mHeadHeight; }
            set { mHeadHeight = value; }
        }

        public double HeadExtent
        {
            get { return mHeadExtent; }
            set { mHeadExtent = value; }
        }

        public double StartAngle
        {
            get { return mStartAngle; }
            set { mStartAngle = value; }
        }

        #endregion Public Properties


        #region Public Methods

        /// <summary>
        /// Get Tail Outer Point.
        /// </summary>
        public Point2d GetTailOuterPoint()
        {
            // With StartAngle 0 this gives (−OuterMajorRadius, 0); at π/2 it gives (0,
            // OuterMinorRadius).
            Vector2d o = new Vector2d( -OuterMajorRadius, 0 );
            Vector2d p = new Vector2d( 0, OuterMinorRadius );
            Point2d outerStartPoint = mCenterPoint + Math.Cos( StartAngle ) * o + Math.Sin( StartAngle ) * p;
            return outerStartPoint;
        }

        public Point2d GetHeadOuterPoint()
        {
            Vector2d o = new Vector2d( -OuterMajorRadius, 0 );
            Vector2d p = new Vector2d( 0, OuterMinorRadius );
            Point2d outerStopPoint = mCenterPoint + Math.Cos( EndAngle ) * o + Math.Sin( EndAngle ) * p;
            return outerStopPoint;
        }

        /// <summary>
        /// Get Tail Inner Point.
        /// </summary>
        public Point2d GetTailInnerPoint()
        {
            Vector2d o = new Vector2d( -InnerMajorRadius, 0 );
            Vector2d p = new Vector2d( 0, InnerMinorRadius );
            Point2d innerStartPoint = mCenterPoint + Math.Cos( StartAngle ) * o + Math.Sin( StartAngle ) * p;
            return innerStartPoint;
        }

        public Point2d GetHeadInnerPoint()
        {
            Vector2d o = new Vector2d( -InnerMajorRadius, 0 );
            Vector2d p = new Vector2d( 0, InnerMinorRadius );
            Point2d innerStopPoint = mCenterPoint + Math.Cos( EndAngle ) * o + Math.Sin( EndAngle ) * p;
            return innerStopPoint;
        }

        public void GetHeadExtentPoints( out Point2d headExtentOuter, out Point2d headExtentInner )
        {
            Point2d headOuterPoint = GetHeadOuterPoint();
            Point2d headInnerPoint = GetHeadInnerPoint();

            // The unit vector from the inner to the outer head point points outward across the
            // band. The outer point therefore moves out and the inner point moves in, each by
            // HeadExtent. With the example radii and EndAngle π, the head points (10, ~0) and (8,
            // ~0) become (11.2, ~0) and (6.8, ~0).
            Vector2d dir = headOuterPoint - headInnerPoint;
            dir.normalize();
            Vector2d ext = dir * HeadExtent;
            headExtentOuter = headOuterPoint + ext;
            headExtentInner = headInnerPoint - ext;
        }

        public Point2d GetHeadExtentOuterPoint()
        {
            // The same computation as GetHeadExtentPoints, returning only the outer result.
            Point2d headOuterPoint = GetHeadOuterPoint();
            Point2d headInnerPoint = GetHeadInnerPoint();

            Vector2d dir = headOuterPoint - headInnerPoint;
            dir.normalize();
            Vector2d ext = dir * HeadExtent;
            Point2d headExtentOuter = headOuterPoint + ext;
            return headExtentOuter;
        }

        public Point2d GetHeadExtentInnerPoint()
        {
            // The same computation as GetHeadExtentPoints, returning only the inner result.
            Point2d headOuterPoint = GetHeadOuterPoint();
            Point2d headInnerPoint = GetHeadInnerPoint();

            Vector2d dir = headOuterPoint - headInnerPoint;
            dir.normalize();
            Vector2d ext = dir * HeadExtent;
            Point2d headExtentInner = headInnerPoint - ext;
            return headExtentInner;
        }

        public void GetTailExtentPoints( out Point2d tailExtentOuter, out Point2d tailExtentInner )
        {
            Point2d tailOuterPoint = GetTailOuterPoint();
            Point2d tailInnerPoint = GetTailInnerPoint();

            // The tail also widens by HeadExtent; there is no separate tail extent value.
            Vector2d dir = tailOuterPoint - tailInnerPoint;
            dir.normalize();
            Vector2d ext = dir * HeadExtent;
            tailExtentOuter = tailOuterPoint + ext;
            tailExtentInner = tailInnerPoint - ext;
        }

        public Point2d GetHeadMidPoint()
        {
            Point2d pOut = GetHeadOuterPoint();
            Point2d pIn = GetHeadInnerPoint();
            // Averaging the outer and inner points at the same angle gives the point at that angle
            // on the ellipse with averaged radii. This is the ellipse that GetHeadMidTangentPoint
            // steps along.
            return new Point2d(( pOut.x + pIn.x ) / 2, ( pOut.y + pIn.y ) / 2);
        }

        public Point2d GetTailMidPoint()
        {
            Point2d pOut = GetTailOuterPoint();
            Point2d pIn = GetTailInnerPoint();
            return new Point2d(( pOut.x + pIn.x ) / 2, ( pOut.y + pIn.y ) / 2);
        }

        public Point2d GetHeadMidTangentPoint()
        {
            double majorRadius = (OuterMajorRadius + InnerMajorRadius)/2;
            double minorRadius = (OuterMinorRadius + InnerMinorRadius)/2;

            var o = new Vector2d( -majorRadius, 0 );
            var p = new Vector2d( 0, minorRadius );
            // Steps π/100 (1.8 degrees) past EndAngle on the middle ellipse. GetTipPoint uses the
            // chord from the head midpoint to this point as an approximation of the tangent
            // direction.
            double endAngle = EndAngle + Math.PI / 100;
            Point2d tangentStartPoint = mCenterPoint + Math.Cos( endAngle ) * o + Math.Sin( endAngle ) * p;
            return tangentStartPoint;
        }

        public Point2d GetTailMidTangentPoint()
        {
            double majorRadius = (OuterMajorRadius + InnerMajorRadius)/2;
            double minorRadius = (OuterMinorRadius + InnerMinorRadius)/2;

            var o = new Vector2d( -majorRadius, 0 );
            var p = new Vector2d( 0, minorRadius );
            // Steps forward from StartAngle, into the arrow body, and GetTailTipPoint reverses the
            // resulting chord so that its tip points out of the tail.
            double endAngle = StartAngle + Math.PI / 100;
            Point2d tangentStartPoint = mCenterPoint + Math.Cos( endAngle ) * o + Math.Sin( endAngle ) * p;
            return tangentStartPoint;
        }

        public Point2d GetTipPoint()
        {
            Point2d mid = GetHeadMidPoint();
            Point2d end = GetHeadMidTangentPoint();
            // The tip lies HeadHeight from the head midpoint along that chord, beyond the head.
            // With the example values and EndAngle π, the midpoint is about (9, 0) and the step
            // lands near (8.996, −0.141), so the tip sits near (8.97, −1.1).
            Vector2d head = end - mid;
            head.normalize();
            Point2d tip = mid + ( head * HeadHeight );
            return tip;
        }

        public Point2d GetTailTipPoint()
        {
            Point2d mid = GetTailMidPoint();
            Point2d end = GetTailMidTangentPoint();
            Vector2d head = mid - end;
            head.normalize();
            Point2d tip = mid + ( head * HeadHeight );
            return tip;
        }

        public Point2d GetInnerArcMidPoint()
        {
            var o = new Vector2d( -InnerMajorRadius, 0 );
            var p = new Vector2d( 0, InnerMinorRadius );
            // Averaging the angles gives the middle of the arc. When StartAngle exceeds EndAngle,
            // the average lands above EndAngle and π is subtracted; for example, start 3 and end 1
            // give 2 − π ≈ −1.14.
            double Angle = ( StartAngle + EndAngle ) / 2;
            if( Angle > EndAngle )
            {
                Angle -= Math.PI;
            }
            Point2d tangentStartPoint = mCenterPoint + Math.Cos( Angle ) * o + Math.Sin( Angle ) * p;

            return tangentStartPoint;
        }

        public EllipArc2d GetInnerArc()
        {
            var o = new Vector2d( -InnerMajorRadius, 0 );
            var p = new Vector2d( 0, InnerMinorRadius );
            // Uses the same axes and angles as the point methods, so the arc runs from the inner
            // tail point to the inner head point.
            var arc = new EllipArc2d( mCenterPoint, o, p, StartAngle, EndAngle );

            return arc;
        }

        public EllipArc2d GetOutterArc()
        {
            // The major axis becomes +OuterMajorRadius and each angle becomes π − a, which gives
            // the same points because cos(π − a) = −cos(a) and sin(π − a) = sin(a). The arc covers
            // the same span as the outer band edge, but its start parameter sits at the head and
            // its end parameter at the tail.
            var o = new Vector2d( OuterMajorRadius, 0 );
            var p = new Vector2d( 0, OuterMinorRadius );
            double alterEndAngle = Math.PI - EndAngle;
            double alterStartAngle = Math.PI - StartAngle;
            var arc = new EllipArc2d( mCenterPoint, o, p, alterEndAngle, alterStartAngle );

            return arc;
        }

        public Size GetBoundingBox()
        {
            Point2d outerDir, innerDir;
            // The size comes from the outer head extent point (x, y) alone. First w =
            // sqrt(x²·minor² + y²·major²), then Height = w/|major| and Width = w/|minor|, each
            // negated for a negative radius and truncated to int. With the example values the
            // point is (11.2, ~0), so w = 56, Height = 5.6 → 5 and Width = 11.2 → 11.
            GetHeadExtentPoints( out outerDir, out innerDir );

            double width = Math.Sqrt( ( outerDir.x * outerDir.x * OuterMinorRadius * OuterMinorRadius ) +
                ( outerDir.y * outerDir.y * OuterMajorRadius * OuterMajorRadius ) );

            float height = (float)( width / Math.Abs( OuterMajorRadius ) );

            if( OuterMinorRadius < 0 )
            {
                height *= -1;
            }

            float size = (float)( width / Math.Abs( OuterMinorRadius ) );
            if( OuterMajorRadius < 0 )
            {
                size *= -1;
            }

            return new Size( (int)size, (int)height );
        }

        #endregion Public Methods
    }
}
