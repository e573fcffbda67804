// Stand-in for the modelling framework's math library: fills polygon outlines with triangles
// (ear clipping of each simple loop).
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Core.Math
{
    public static class PolygonTriangulation
    {
        /// <summary>
        /// Appends three point indices per triangle for every loop (indices into points) to
        /// triangles, in the loop's own winding. A repeated point (such as a closing point equal to
        /// the first) is skipped. False when a loop has under three distinct points or is not simple.
        /// </summary>
        public static bool Triangulate(List<Point2d> points, List<List<int>> loops, ref List<int> triangles)
        {
            if (triangles == null)
                triangles = new List<int>();
            foreach (List<int> loop in loops)
            {
                List<int> ring = new List<int>();
                foreach (int index in loop)
                {
                    if (ring.Count == 0 || !points[index].isEqualTo(points[ring[ring.Count - 1]]))
                        ring.Add(index);
                }
                while (ring.Count > 1 && points[ring[0]].isEqualTo(points[ring[ring.Count - 1]]))
                    ring.RemoveAt(ring.Count - 1);
                if (ring.Count < 3)
                    return false;

                double area = 0;
                for (int i = 0; i < ring.Count; i++)
                    area += Cross(points[ring[i]], points[ring[(i + 1) % ring.Count]], new Point2d(0, 0));
                double sense = area > 0 ? 1 : -1;

                while (ring.Count > 3)
                {
                    bool clipped = false;
                    int n = ring.Count;
                    for (int i = 0; i < n && !clipped; i++)
                    {
                        int a = ring[(i + n - 1) % n], b = ring[i], c = ring[(i + 1) % n];
                        double turn = Cross(points[a], points[b], points[c]) * sense;
                        if (turn == 0)
                        {
                            ring.RemoveAt(i); // straight corner: no triangle
                            clipped = true;
                        }
                        else if (turn > 0 && !AnyInside(points, ring, a, b, c, sense))
                        {
                            triangles.Add(a);
                            triangles.Add(b);
                            triangles.Add(c);
                            ring.RemoveAt(i);
                            clipped = true;
                        }
                    }
                    if (!clipped)
                        return false;
                }
                triangles.Add(ring[0]);
                triangles.Add(ring[1]);
                triangles.Add(ring[2]);
            }
            return true;
        }

        // Twice the signed area of triangle (p, q, r): positive when counter-clockwise.
        private static double Cross(Point2d p, Point2d q, Point2d r)
        {
            return (q.x - p.x) * (r.y - p.y) - (q.y - p.y) * (r.x - p.x);
        }

        private static bool AnyInside(List<Point2d> points, List<int> ring, int a, int b, int c, double sense)
        {
            foreach (int index in ring)
            {
                Point2d p = points[index];
                if (p.isEqualTo(points[a]) || p.isEqualTo(points[b]) || p.isEqualTo(points[c]))
                    continue;
                if (Cross(points[a], points[b], p) * sense >= 0 && Cross(points[b], points[c], p) * sense >= 0 &&
                    Cross(points[c], points[a], p) * sense >= 0)
                    return true;
            }
            return false;
        }
    }
}
