// Stand-in for the modelling framework's math library: an elliptical arc,
// center + majorAxis * cos(t) + minorAxis * sin(t) for t from startAng to endAng.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class EllipArc2d : Curve2d
    {
        private readonly Point2d mCenter;
        private readonly Vector2d mMajorAxis;
        private readonly Vector2d mMinorAxis;
        private readonly double mStartAng;
        private readonly double mEndAng;

        /// <summary>The full ellipse with its axes along x and y.</summary>
        public EllipArc2d(Point2d center, double majorRadius, double minorRadius)
            : this(center, new Vector2d(majorRadius, 0), new Vector2d(0, minorRadius), 0, 2 * System.Math.PI)
        {
        }

        public EllipArc2d(Point2d center, Vector2d majorAxis, Vector2d minorAxis, double startAng, double endAng)
        {
            mCenter = center;
            mMajorAxis = majorAxis;
            mMinorAxis = minorAxis;
            mStartAng = startAng;
            mEndAng = endAng;
        }

        public Point2d center
        {
            get { return mCenter; }
        }

        public Vector2d majorAxis
        {
            get { return mMajorAxis; }
        }

        public Vector2d minorAxis
        {
            get { return mMinorAxis; }
        }

        public double startAngParam
        {
            get { return mStartAng; }
        }

        public double endAngParam
        {
            get { return mEndAng; }
        }

        public override Entity2dType EntityType
        {
            get { return Entity2dType.EllipArc2d; }
        }

        public double majorAxisLen
        {
            get { return mMajorAxis.length(); }
        }

        public double minorAxisLen
        {
            get { return mMinorAxis.length(); }
        }

        public override Interval interval
        {
            get { return new Interval(mStartAng, mEndAng); }
        }

        public override Point2d evalPoint(double param)
        {
            double c = System.Math.Cos(param), s = System.Math.Sin(param);
            return new Point2d(mCenter.x + mMajorAxis.x * c + mMinorAxis.x * s, mCenter.y + mMajorAxis.y * c + mMinorAxis.y * s);
        }
    }
}
