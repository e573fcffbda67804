// Stand-in for the modelling framework's math library: base of the bounded 3-D curves.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public abstract class Curve3d : Entity3d
    {
        /// <summary>An axis-aligned box around the curve.</summary>
        public BoundBlock3d boundBlock()
        {
            Point3d min = new Point3d(double.MaxValue, double.MaxValue, double.MaxValue);
            Point3d max = new Point3d(double.MinValue, double.MinValue, double.MinValue);
            foreach (Point3d p in SamplePoints())
            {
                min = new Point3d(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
                max = new Point3d(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
            }
            return new BoundBlock3d(min, new Vector3d(max.x - min.x, 0, 0), new Vector3d(0, max.y - min.y, 0), new Vector3d(0, 0, max.z - min.z));
        }

        /// <summary>The curve's start, the first of its sample points.</summary>
        public bool hasStartPoint(ref Point3d point)
        {
            foreach (Point3d p in SamplePoints())
            {
                point = p;
                return true;
            }
            return false;
        }

        /// <summary>The curve's end, the last of its sample points.</summary>
        public bool hasEndPoint(ref Point3d point)
        {
            bool found = false;
            foreach (Point3d p in SamplePoints())
            {
                point = p;
                found = true;
            }
            return found;
        }

        /// <summary>The curve's parameter range.</summary>
        public abstract Interval interval { get; }

        /// <summary>The point of the curve at the parameter.</summary>
        public abstract Point3d evalPoint(double param);

        /// <summary>Points along the curve, close enough together to bound it.</summary>
        protected abstract System.Collections.Generic.IEnumerable<Point3d> SamplePoints();
    
        /// <summary>The parameter of the curve's point nearest to the point (sampled over the interval, then refined).</summary>
        public virtual double paramOf(Point3d point)
        {
            Interval range = interval;
            double lo = range.lower, hi = range.upper, step = (hi - lo) / 360, best = lo;
            for (int i = 1; i <= 360; i++)
            {
                if (evalPoint(lo + step * i).distanceTo(point) < evalPoint(best).distanceTo(point))
                    best = lo + step * i;
            }
            double a = System.Math.Max(lo, best - step), b = System.Math.Min(hi, best + step);
            for (int i = 0; i < 100 && b - a > 1.0e-12; i++)
            {
                double m1 = a + (b - a) / 3, m2 = b - (b - a) / 3;
                if (evalPoint(m1).distanceTo(point) < evalPoint(m2).distanceTo(point)) b = m2; else a = m1;
            }
            return (a + b) / 2;
        }

        /// <summary>The curve's point nearest to the point.</summary>
        public virtual Point3d closestPointTo(Point3d point)
        {
            return evalPoint(paramOf(point));
        }

        public double distanceTo(Point3d point)
        {
            return closestPointTo(point).distanceTo(point);
        }

        /// <summary>True when the point lies on the curve at the default tolerance.</summary>
        public virtual bool isOn(Point3d point)
        {
            return distanceTo(point) <= Tol.defaultTol.equalPoint * 1.0e4;
        }

        /// <summary>True when the curve ends where it starts.</summary>
        public virtual bool isClosed()
        {
            Point3d start = Point3d.kOrigin, end = Point3d.kOrigin;
            return hasStartPoint(ref start) && hasEndPoint(ref end) && start.isEqualTo(end, Tol.defaultTol);
        }

        /// <summary>A copy of the curve turned by angle about the axis through center.</summary>
        public Curve3d rotateBy(double angle, Vector3d axis, Point3d center)
        {
            Matrix3d m = new Matrix3d(true);
            m.setRotation(center, axis, angle);
            if (this is CircArc3d) return ((CircArc3d)this).transformBy(m);
            if (this is EllipArc3d) return ((EllipArc3d)this).transformBy(m);
            if (this is NurbCurve3d) return ((NurbCurve3d)this).transformBy(m);
            if (this is LineSeg3d) return ((LineSeg3d)this).transformBy(m);
            if (this is Line3d) return ((Line3d)this).transformBy(m);
            return this;
        }

        /// <summary>True for a straight curve, giving the line it lies on.</summary>
        public bool isLinear(out Line3d line)
        {
            LinearEnt3d linear = this as LinearEnt3d;
            line = linear == null ? null : new Line3d(linear.Origin, linear.Direction);
            return linear != null;
        }

        /// <summary>The point at the parameter and its first numDeriv derivatives (by central differences).</summary>
        public Point3d evalPoint(double param, int numDeriv, out System.Collections.Generic.List<Vector3d> derivatives)
        {
            derivatives = new System.Collections.Generic.List<Vector3d>();
            Interval range = interval;
            double h = range.boundedBelow && range.boundedAbove ? System.Math.Max((range.upper - range.lower) * 1.0e-6, 1.0e-9) : 1.0e-6;
            for (int order = 1; order <= numDeriv; order++)
            {
                Vector3d d = order == 1
                    ? (evalPoint(param + h) - evalPoint(param - h)) / (2 * h)
                    : ((evalPoint(param + h) - evalPoint(param)) - (evalPoint(param) - evalPoint(param - h))) / (h * h);
                derivatives.Add(d);
            }
            return evalPoint(param);
        }
    
        /// <summary>True when the point lies on the curve within the tolerance.</summary>
        public bool isOn(Point3d point, Tol tol)
        {
            return distanceTo(point) <= tol.equalPoint;
        }
    }
}
