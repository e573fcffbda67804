// Stand-in for the modelling framework's math library: a circle (parameter = angle from +x).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class CircArc2d : Curve2d
    {
        private readonly Point2d mCenter;
        private readonly double mRadius;

        /// <summary>The full circle.</summary>
        public CircArc2d(Point2d center, double radius)
        {
            mCenter = center;
            mRadius = radius;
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
            get { return new Interval(0, 2 * System.Math.PI); }
        }

        public override Point2d evalPoint(double param)
        {
            return new Point2d(mCenter.x + mRadius * System.Math.Cos(param), mCenter.y + mRadius * System.Math.Sin(param));
        }
    }
}
