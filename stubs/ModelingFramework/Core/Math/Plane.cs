// Stand-in for the modelling framework's math library: an unbounded plane.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Plane : PlanarEnt
    {
        private Vector3d? mDirectionU;
        private Vector3d? mDirectionV;

        public Plane(Point3d pointOnPlane, Vector3d normal)
        {
            this.pointOnPlane = pointOnPlane;
            this.normal = normal;
        }

        /// <summary>The plane through the point spanned by the two directions.</summary>
        public Plane(Point3d pointOnPlane, Vector3d directionU, Vector3d directionV)
            : this(pointOnPlane, directionU, directionV, directionU.crossProduct(directionV).normal())
        {
        }

        public Plane(Point3d pointOnPlane, Vector3d directionU, Vector3d directionV, Vector3d normal)
            : this(pointOnPlane, normal)
        {
            mDirectionU = directionU;
            mDirectionV = directionV;
        }

        /// <summary>The plane's first in-plane direction (one at right angles to the normal unless given).</summary>
        public Vector3d directionU
        {
            get { return mDirectionU ?? normal.perpVector(); }
        }

        /// <summary>The plane's second in-plane direction (normal x U unless given).</summary>
        public Vector3d directionV
        {
            get { return mDirectionV ?? normal.crossProduct(directionU).normal(); }
        }

        /// <summary>Moves the plane to the point and turns it to the normal; the directions stay while they lie in it.</summary>
        public void set(Point3d point, Vector3d normal)
        {
            pointOnPlane = point;
            this.normal = normal;
            if (!Tol.defaultTol.isZero(normal.normal().dotProduct(directionU.normal())) || !Tol.defaultTol.isZero(normal.normal().dotProduct(directionV.normal())))
            {
                mDirectionU = mDirectionV = null;
            }
        }

        /// <summary>The point at the parameters (u, v) along the plane's directions, and the plane's normal there.</summary>
        public Point3d evalPoint(Point2d param, ref Vector3d normalAtPoint)
        {
            normalAtPoint = normal;
            return pointOnPlane + directionU * param.x + directionV * param.y;
        }

        public bool isOn(Point3d point)
        {
            return System.Math.Abs(signedDistanceTo(point)) <= Tol.defaultTol.equalPoint * normal.length();
        }

        /// <summary>The plane the matrix maps this one to.</summary>
        public static Plane operator *(Matrix3d matrix, Plane plane)
        {
            return new Plane(matrix * plane.pointOnPlane, matrix * plane.directionU, matrix * plane.directionV, (matrix * plane.normal).normal());
        }

        /// <summary>The plane through three points, with the normal (c - a) x (b - a).</summary>
        public Plane(Point3d a, Point3d b, Point3d c)
            : this(a, (c - a).crossProduct(b - a).normal())
        {
        }

        /// <summary>The plane a x + b y + c z + d = 0.</summary>
        public Plane(double a, double b, double c, double d)
        {
            Vector3d n = new Vector3d(a, b, c);
            double len = n.length();
            normal = n / len;
            pointOnPlane = Point3d.kOrigin + normal * (-d / len);
        }

        /// <summary>The signed distance of the point along the normal.</summary>
        public double signedDistanceTo(Point3d point)
        {
            return normal.dotProduct(point - pointOnPlane);
        }

        public bool isParallelTo(Plane plane, Tol tol)
        {
            return normal.normal().crossProduct(plane.normal.normal()).length() <= tol.equalVector;
        }

        /// <summary>The line two planes that are not parallel share.</summary>
        public Line3d Intersection(Plane plane)
        {
            Vector3d n1 = normal, n2 = plane.normal;
            double h1 = n1.dotProduct(pointOnPlane - Point3d.kOrigin), h2 = n2.dotProduct(plane.pointOnPlane - Point3d.kOrigin);
            double n11 = n1.dotProduct(n1), n22 = n2.dotProduct(n2), n12 = n1.dotProduct(n2);
            double det = n11 * n22 - n12 * n12;
            Vector3d toPoint = n1 * ((h1 * n22 - h2 * n12) / det) + n2 * ((h2 * n11 - h1 * n12) / det);
            return new Line3d(Point3d.kOrigin + toPoint, n1.crossProduct(n2).normal());
        }

        public override Entity3dType EntityType
        {
            get { return Entity3dType.Plane3d; }
        }

        public override SurfaceType SurfaceType
        {
            get { return SurfaceType.Plane; }
        }
    
        /// <summary>The foot of the point on the plane.</summary>
        public Point3d closestPointTo(Point3d point, Tol tol)
        {
            return point - normal * (signedDistanceTo(point) / normal.dotProduct(normal));
        }

        /// <summary>Turns the plane over: the normal, and the second direction with it, point the other way.</summary>
        public void reverseNormal()
        {
            normal = -normal;
            if (mDirectionV.HasValue)
                mDirectionV = -mDirectionV.Value;
        }

        /// <summary>The XY plane through the origin.</summary>
        public Plane()
            : this(Point3d.kOrigin, Vector3d.kAxisZ)
        {
        }

        protected override Entity3d TransformedBy(Matrix3d matrix)
        {
            return matrix * this;
        }


        public bool isCoplanarTo(Plane plane, Tol tol)
        {
            return isParallelTo(plane, tol) && System.Math.Abs(signedDistanceTo(plane.pointOnPlane)) <= tol.equalPoint;
        }

        public Plane transformBy(Matrix3d matrix)
        {
            return matrix * this;
        }

        public bool isParallelTo(PlanarEnt plane, Tol tol)
        {
            return normal.normal().crossProduct(plane.normal.normal()).length() <= tol.equalVector;
        }

        public bool isCoplanarTo(PlanarEnt plane, Tol tol)
        {
            return isParallelTo(plane, tol) && System.Math.Abs(signedDistanceTo(plane.pointOnPlane)) <= tol.equalPoint;
        }
    }
}
