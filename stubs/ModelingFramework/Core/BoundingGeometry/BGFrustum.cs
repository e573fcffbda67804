// Stand-in for the modelling framework: a view frustum of six planes (sides, near, far) whose normals
// point out of it, tested against points, edges, triangles and boxes.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Core.BoundingGeometry
{
    public class BGFrustum
    {
        private readonly Plane[] mPlanes = new Plane[6];

        public BGFrustum()
        {
        }

        public BGFrustum(BGFrustum other)
        {
            for (int i = 0; i < 6; i++)
            {
                Plane p = other.mPlanes[i];
                mPlanes[i] = p == null ? null : new Plane(p.pointOnPlane, p.normal);
            }
        }

        public Plane this[int index]
        {
            get { return mPlanes[index]; }
            set { mPlanes[index] = value; }
        }

        /// <summary>Moves the frustum by the matrix (normals by its inverse transpose).</summary>
        public void transform(Matrix3d matrix)
        {
            Matrix3d inverse = matrix.GetInverse();
            for (int i = 0; i < 6; i++)
            {
                Plane p = mPlanes[i];
                if (p == null)
                {
                    continue;
                }
                Vector3d n = p.normal;
                Vector3d normal = new Vector3d(inverse[0, 0] * n.x + inverse[1, 0] * n.y + inverse[2, 0] * n.z,
                                               inverse[0, 1] * n.x + inverse[1, 1] * n.y + inverse[2, 1] * n.z,
                                               inverse[0, 2] * n.x + inverse[1, 2] * n.y + inverse[2, 2] * n.z);
                mPlanes[i] = new Plane(matrix * p.pointOnPlane, normal.normal());
            }
        }

        public BGInside inside(Point3d p0, Point3d p1)
        {
            return inside(new[] { p0, p1 });
        }

        public BGInside inside(Point3d p0, Point3d p1, Point3d p2)
        {
            return inside(new[] { p0, p1, p2 });
        }

        /// <summary>Where the box lies: outside one plane, inside all, or across.</summary>
        public BGInside inside(IBGBoundBox box)
        {
            Point3d center;
            Vector3d u, v, w;
            double[] sizes;
            if (!box.getBoundBox(out center, out u, out v, out w, out sizes))
            {
                return BGInside.Invalid;
            }
            BGInside result = BGInside.Inside;
            foreach (Plane plane in mPlanes)
            {
                if (plane == null)
                {
                    continue;
                }
                double d = plane.signedDistanceTo(center);
                double r = System.Math.Abs(plane.normal.dotProduct(u)) * sizes[0] / 2
                         + System.Math.Abs(plane.normal.dotProduct(v)) * sizes[1] / 2
                         + System.Math.Abs(plane.normal.dotProduct(w)) * sizes[2] / 2;
                if (d - r > 0)
                {
                    return BGInside.Outside;
                }
                if (d + r > 0)
                {
                    result = BGInside.Intersecting;
                }
            }
            return result;
        }

        private BGInside inside(Point3d[] points)
        {
            BGInside result = BGInside.Inside;
            foreach (Plane plane in mPlanes)
            {
                if (plane == null)
                {
                    continue;
                }
                int outside = 0;
                foreach (Point3d p in points)
                {
                    if (plane.signedDistanceTo(p) > 0)
                    {
                        outside++;
                    }
                }
                if (outside == points.Length)
                {
                    return BGInside.Outside;
                }
                if (outside > 0)
                {
                    result = BGInside.Intersecting;
                }
            }
            return result;
        }
    }
}
