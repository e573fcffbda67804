// Stand-in for the modelling framework's math library: a circular arc (parameter = angle from refVec,
// counter-clockwise unless clockWise).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class CircArc2d : Curve2d
    {
        private readonly Point2d mCenter;
        private readonly double mRadius;
        private readonly Vector2d mRefVec;
        private readonly double mStartAng;
        private readonly double mEndAng;
        private readonly bool mClockWise;

        /// <summary>The full circle, angles from +x.</summary>
        public CircArc2d(Point2d center, double radius)
            : this(center, new Vector2d(1, 0), radius, 0, 2 * System.Math.PI, false)
        {
        }

        public CircArc2d(Point2d center, Vector2d refVec, double radius, double startAng, double endAng, bool clockWise)
        {
            mCenter = center;
            mRefVec = refVec;
            mRadius = radius;
            mStartAng = startAng;
            mEndAng = endAng;
            mClockWise = clockWise;
        }

        public Point2d center
        {
            get { return mCenter; }
        }

        public Vector2d refVec
        {
            get { return mRefVec; }
        }

        public double startAng
        {
            get { return mStartAng; }
        }

        public double endAng
        {
            get { return mEndAng; }
        }

        public bool clockWise
        {
            get { return mClockWise; }
        }

        public override Entity2dType EntityType
        {
            get { return Entity2dType.CircArc2d; }
        }

        public double radius
        {
            get { return mRadius; }
        }

        public override Interval interval
        {
            get { return new Interval(mStartAng, mEndAng); }
        }

        public override Point2d evalPoint(double param)
        {
            double angle = System.Math.Atan2(mRefVec.y, mRefVec.x) + (mClockWise ? -param : param);
            return new Point2d(mCenter.x + mRadius * System.Math.Cos(angle), mCenter.y + mRadius * System.Math.Sin(angle));
        }
    }
}
