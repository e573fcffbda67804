// Stand-in for the modelling framework's math library: base of the 3-D lines and line segments.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public abstract class LinearEnt3d : Curve3d
    {
        /// <summary>A point of the line, where its parameter is 0.</summary>
        internal abstract Point3d Origin { get; }

        /// <summary>The step of one parameter unit along the line.</summary>
        internal abstract Vector3d Direction { get; }

        /// <summary>True for a segment, which holds the parameters 0 to 1 only.</summary>
        internal virtual bool Bounded
        {
            get { return false; }
        }

        /// <summary>
        /// The single point both lines pass through (within their bounds, for segments).
        /// Parallel lines, and lines that pass each other farther apart than tol, give false.
        /// </summary>
        public bool intersectWith(LinearEnt3d line, ref Point3d pnt, Tol tol)
        {
            Vector3d d1 = Direction;
            Vector3d d2 = line.Direction;
            if (d1.crossProduct(d2).length() <= tol.equalVector * d1.length() * d2.length())
            {
                return false;
            }
            Vector3d w = Origin - line.Origin;
            double a = d1.dotProduct(d1), b = d1.dotProduct(d2), c = d2.dotProduct(d2);
            double d = d1.dotProduct(w), e = d2.dotProduct(w);
            double denom = a * c - b * b;
            double s = (b * e - c * d) / denom;
            double t = (a * e - b * d) / denom;
            Point3d q1 = Origin + d1 * s;
            Point3d q2 = line.Origin + d2 * t;
            if (q1.distanceTo(q2) > tol.equalPoint || !Holds(s, tol) || !line.Holds(t, tol))
            {
                return false;
            }
            pnt = q1;
            return true;
        }

        /// <summary>intersectWith at the default tolerance; pnt is the origin when there is none.</summary>
        public bool intersectWith(LinearEnt3d line, out Point3d pnt)
        {
            pnt = Point3d.kOrigin;
            return intersectWith(line, ref pnt, Tol.defaultTol);
        }

        /// <summary>True when the point lies on the line (on the segment, for a segment).</summary>
        public override bool isOn(Point3d point)
        {
            return closestPointTo(point).distanceTo(point) <= Tol.defaultTol.equalPoint;
        }

        public override Point3d closestPointTo(Point3d point)
        {
            return closestPointTo(point, Tol.defaultTol);
        }

        /// <summary>The point of the line (of the segment, for a segment) closest to the point.</summary>
        public Point3d closestPointTo(Point3d point, Tol tol)
        {
            Vector3d d = Direction;
            double dd = d.dotProduct(d);
            double s = dd <= tol.equalVector * tol.equalVector ? 0 : d.dotProduct(point - Origin) / dd;
            if (Bounded)
                s = System.Math.Max(0, System.Math.Min(1, s));
            return Origin + d * s;
        }

        /// <summary>
        /// The point of this line closest to the other line; pntOnOtherLine gets the other line's
        /// closest point. Parallel lines give this line's origin and its foot on the other line.
        /// </summary>
        public Point3d closestPointTo(LinearEnt3d line, ref Point3d pntOnOtherLine, Tol tol)
        {
            Vector3d d1 = Direction;
            Vector3d d2 = line.Direction;
            Vector3d w = Origin - line.Origin;
            double a = d1.dotProduct(d1), b = d1.dotProduct(d2), c = d2.dotProduct(d2);
            double d = d1.dotProduct(w), e = d2.dotProduct(w);
            double denom = a * c - b * b;
            if (denom <= tol.equalVector * a * c)
            {
                pntOnOtherLine = line.closestPointTo(Origin, tol);
                return Origin;
            }
            Point3d onThis = Origin + d1 * ((b * e - c * d) / denom);
            pntOnOtherLine = line.closestPointTo(onThis, tol);
            return closestPointTo(pntOnOtherLine, tol);
        }

        public override Interval interval
        {
            get { return Bounded ? new Interval(0, 1) : new Interval(double.MinValue, double.MaxValue) { boundedBelow = false, boundedAbove = false }; }
        }

        public override Point3d evalPoint(double param)
        {
            return Origin + Direction * param;
        }

        /// <summary>The parameter of the point's projection onto the line.</summary>
        public override double paramOf(Point3d point)
        {
            Vector3d d = Direction;
            return d.dotProduct(point - Origin) / d.dotProduct(d);
        }

        private bool Holds(double param, Tol tol)
        {
            double slack = tol.equalPoint / Direction.length();
            return !Bounded || (param >= -slack && param <= 1.0 + slack);
        }

        /// <summary>Where the line meets the plane (within its bounds, for a segment); false when parallel.</summary>
        public bool intersectWith(PlanarEnt plane, ref Point3d pnt, Tol tol)
        {
            double denom = plane.normal.dotProduct(Direction);
            if (System.Math.Abs(denom) <= tol.equalVector * plane.normal.length() * Direction.length())
            {
                return false;
            }
            double s = plane.normal.dotProduct(plane.pointOnPlane - Origin) / denom;
            if (!Holds(s, tol))
            {
                return false;
            }
            pnt = Origin + Direction * s;
            return true;
        }

        /// <summary>Where the line meets the plane, and how far along the line (in its direction's
        /// lengths from its origin) that is.</summary>
        public bool intersectWith(PlanarEnt plane, ref Point3d pnt, Tol tol, ref double distance)
        {
            if (!intersectWith(plane, ref pnt, tol))
                return false;
            distance = (pnt - Origin).dotProduct(Direction) / Direction.dotProduct(Direction);
            return true;
        }
    }
}
