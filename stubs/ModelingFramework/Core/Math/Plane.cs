// Stand-in for the modelling framework's math library: an unbounded plane.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public class Plane : Surface
    {
        public Point3d pointOnPlane;
        public Vector3d normal;

        public Plane(Point3d pointOnPlane, Vector3d normal)
        {
            this.pointOnPlane = pointOnPlane;
            this.normal = normal;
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

        public override Entity3dType EntityType
        {
            get { return Entity3dType.Plane3d; }
        }

        public override SurfaceType SurfaceType
        {
            get { return SurfaceType.Plane; }
        }
    }
}
