// Stand-in for the modelling framework's math library: a 2-D point.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public struct Point2d
    {
        private const double kTolerance = 1.0e-10;

        public double x;
        public double y;

        public Point2d(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public Point2d(System.Drawing.Point point)
            : this(point.X, point.Y)
        {
        }

        public static readonly Point2d kOrigin = new Point2d(0, 0);

        public static Vector2d operator -(Point2d a, Point2d b)
        {
            return new Vector2d(a.x - b.x, a.y - b.y);
        }

        public static Point2d operator +(Point2d p, Vector2d v)
        {
            return new Point2d(p.x + v.x, p.y + v.y);
        }

        public static Point2d operator -(Point2d p, Vector2d v)
        {
            return new Point2d(p.x - v.x, p.y - v.y);
        }

        public double distanceTo(Point2d point)
        {
            return (this - point).length();
        }

        /// <summary>True when the points are closer than the framework's equal-point tolerance.</summary>
        public bool isEqualTo(Point2d point)
        {
            double dx = x - point.x, dy = y - point.y;
            return dx * dx + dy * dy <= kTolerance * kTolerance;
        }
    }
}
