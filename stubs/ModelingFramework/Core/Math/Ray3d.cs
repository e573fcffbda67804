// Stand-in for the modelling framework's math library: a 3-D half line; a pick ray also has a radius
// (an angle per unit distance for a perspective ray).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Ray3d : Entity3d
    {
        public Point3d pointOnLine;
        public Vector3d direction;
        public double radius;
        public bool isPerspective;

        public Ray3d(Point3d pointOnLine, Vector3d direction)
        {
            this.pointOnLine = pointOnLine;
            this.direction = direction;
        }

        public Ray3d(Point3d pointOnLine, Vector3d direction, double radius, bool isPerspective)
            : this(pointOnLine, direction)
        {
            this.radius = radius;
            this.isPerspective = isPerspective;
        }

        public Ray3d(Ray3d ray)
            : this(ray.pointOnLine, ray.direction, ray.radius, ray.isPerspective)
        {
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.Ray3d; }
        }

        /// <summary>Where the ray meets the planar surface's plane; false when it runs parallel to it or away from it.</summary>
        public bool intersectWith(PlanarEnt plane, ref Point3d point)
        {
            return intersectWith(new Plane(plane.pointOnPlane, plane.normal), ref point);
        }

        /// <summary>Where the ray meets the plane; false when it runs parallel to it or away from it.</summary>
        public bool intersectWith(Plane plane, ref Point3d point)
        {
            double parameter;
            if (!IntersectPlane(plane, out parameter))
            {
                return false;
            }
            point = evalPoint(parameter);
            return true;
        }

        /// <summary>
        /// The closest points of the lines the ray and the line lie on: pointOnThis on the ray's line,
        /// pointOnOther on the other; false (the ray's origin and its foot on the other) when parallel.
        /// </summary>
        public bool intersectWithClosest(LinearEnt3d line, out Point3d pointOnThis, out Point3d pointOnOther)
        {
            return ClosestPoints(line.evalPoint(0), line.evalPoint(1) - line.evalPoint(0), out pointOnThis, out pointOnOther);
        }

        public bool intersectWithClosest(Ray3d ray, out Point3d pointOnThis, out Point3d pointOnOther)
        {
            return ClosestPoints(ray.pointOnLine, ray.direction, out pointOnThis, out pointOnOther);
        }

        /// <summary>As for any linear entity (a line converts to a ray as well; this overload settles which).</summary>
        public bool intersectWithClosest(Line3d line, out Point3d pointOnThis, out Point3d pointOnOther)
        {
            return intersectWithClosest((LinearEnt3d)line, out pointOnThis, out pointOnOther);
        }

        private bool ClosestPoints(Point3d origin, Vector3d otherDirection, out Point3d pointOnThis, out Point3d pointOnOther)
        {
            Vector3d u = direction, v = otherDirection, w = pointOnLine - origin;
            double a = u.dotProduct(u), b = u.dotProduct(v), c = v.dotProduct(v), d = u.dotProduct(w), e = v.dotProduct(w);
            double den = a * c - b * b;
            if (den <= Tol.defaultTol.equalVector * a * c)
            {
                pointOnThis = pointOnLine;
                pointOnOther = origin + v * (e / c);
                return false;
            }
            pointOnThis = evalPoint((b * e - c * d) / den);
            pointOnOther = origin + v * ((a * e - b * d) / den);
            return true;
        }

        public Point3d evalPoint(double parameter)
        {
            return pointOnLine + direction * parameter;
        }

        /// <summary>The distance from the point to the ray's line.</summary>
        public double distanceTo(Point3d point)
        {
            Vector3d d = direction.normal();
            Vector3d v = point - pointOnLine;
            return (v - d * v.dotProduct(d)).length();
        }

        /// <summary>The ray parameter where the ray meets the plane; false when parallel or behind.</summary>
        public bool IntersectPlane(Plane plane, out double parameter)
        {
            parameter = 0;
            double denominator = plane.normal.dotProduct(direction);
            if (System.Math.Abs(denominator) <= Tol.defaultTol.equalVector)
            {
                return false;
            }
            parameter = plane.normal.dotProduct(plane.pointOnPlane - pointOnLine) / denominator;
            return parameter >= 0;
        }

        /// <summary>
        /// The closest approach of the ray and the segment: true when it lies within the radius, with the ray
        /// parameter and the segment parameter (0 at start, 1 at end).
        /// </summary>
        public bool IntersectSegment(Point3d start, Point3d end, out double rayParameter, out double segmentParameter)
        {
            Vector3d u = direction, v = end - start, w = pointOnLine - start;
            double a = u.dotProduct(u), b = u.dotProduct(v), c = v.dotProduct(v), d = u.dotProduct(w), e = v.dotProduct(w);
            double den = a * c - b * b;
            double s = den > Tol.defaultTol.equalVector ? (b * e - c * d) / den : 0;
            double t = c > 0 ? (e + b * s) / c : 0;
            t = System.Math.Max(0, System.Math.Min(1, t));
            Point3d onSegment = start + v * t;
            s = a > 0 ? System.Math.Max(0, (onSegment - pointOnLine).dotProduct(u) / a) : 0;
            rayParameter = s;
            segmentParameter = t;
            double allowed = isPerspective ? radius * (evalPoint(s) - pointOnLine).length() : radius;
            return evalPoint(s).distanceTo(onSegment) <= allowed;
        }

        /// <summary>The ray in the space the matrix maps to; parameters stay the same along it.</summary>
        public Ray3d transformBy(Matrix3d matrix)
        {
            return new Ray3d(matrix * pointOnLine, matrix * direction, radius, isPerspective);
        }
    }
}
