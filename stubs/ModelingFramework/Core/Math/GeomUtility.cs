// Stand-in for the modelling framework's math library: geometric tests.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public static class GeomUtility
    {
        /// <summary>
        /// Where the line (origin + t direction) pierces the triangle (Moller-Trumbore): true with the line
        /// parameter when it passes through it, edges included within the tolerance.
        /// </summary>
        public static bool PierceTriangle(Point3d origin, Vector3d direction, Point3d p0, Point3d p1, Point3d p2, double tolerance, out double parameter)
        {
            parameter = 0;
            Vector3d e1 = p1 - p0, e2 = p2 - p0;
            Vector3d p = direction.crossProduct(e2);
            double det = e1.dotProduct(p);
            if (System.Math.Abs(det) <= tolerance)
            {
                return false;
            }
            Vector3d s = origin - p0;
            double u = s.dotProduct(p) / det;
            if (u < -tolerance || u > 1 + tolerance)
            {
                return false;
            }
            Vector3d q = s.crossProduct(e1);
            double v = direction.dotProduct(q) / det;
            if (v < -tolerance || u + v > 1 + tolerance)
            {
                return false;
            }
            parameter = e2.dotProduct(q) / det;
            return true;
        }
    
        /// <summary>The foot of the point on the plane through planePoint with the given normal.</summary>
        public static Point3d ClosestPointToPlane(Point3d point, Point3d planePoint, Vector3d planeNormal)
        {
            Vector3d n = planeNormal.normal();
            return point - n * (point - planePoint).dotProduct(n);
        }
}
}
