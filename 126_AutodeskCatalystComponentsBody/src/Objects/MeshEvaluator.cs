/*
 * Evaluates points, normals, tangents and parameters on a triangle mesh, and finds the mesh point
 * closest to a given point. A surface parameter is a Point2d whose 16 bytes are reinterpreted
 * rather than read as numbers. GetParamFromTriangulatedParameter packs a triangle index and three
 * floats (U, V and the offset from the plane) into it, and GetTriangulatedParameterFromParam
 * unpacks them. Each public evaluator unpacks its argument, then reads the triangle's corners with
 * GetVertex at 3 × index, 3 × index + 1 and 3 × index + 2. For points lying on a triangle,
 * GetParamAtPoint and GetPointAtParam invert each other, and an index of -1 makes the evaluators
 * return fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Body.Objects
{
    /// <summary>
    /// Every method treats triangle t as the three consecutive corners GetVertex(3t),
    /// GetVertex(3t+1) and GetVertex(3t+2), and the full-mesh loops run t from 0 to PrimitiveCount
    /// - 1.
    /// </summary>
    public class MeshEvaluator
    {
        public MeshEvaluator(Mesh mesh)
        {
            // No null check is made here, so a null mesh is only noticed when a method first reads
            // mTriangleMesh.
            this.mTriangleMesh = mesh;
        }

        private ITriangleMesh mTriangleMesh;

        /// <summary>
        /// Reverses GetParamFromTriangulatedParameter: the argument must carry bits written by that
        /// method, or the fields come back meaningless.
        /// </summary>
        private unsafe TriangulatedParameter GetTriangulatedParameterFromParam(Point2d param)
        {
            TriangulatedParameter retVal = new TriangulatedParameter();

            // param is a by-value local, so taking the addresses of its fields needs no pinning.
            double* first = &param.x;
            double* second = &param.y;
            // Int32 and Single are both 4 bytes, so x's first half is the index, and one increment
            // of intPtr moves to x's second half, which holds U.
            Int32* intPtr = (Int32*)first;
            retVal.TriangleIndex = *intPtr;
            ++intPtr;
            Single* singlePtr = (Single*)intPtr;
            retVal.ParamAlongU = *singlePtr;
            // y holds V in its first 4 bytes and the plane offset Z in its last 4.
            Single* singlePtrNext = (Single*)second;
            retVal.ParamAlongV = *singlePtrNext;
            ++singlePtrNext;
            retVal.ParamAlongZ = *singlePtrNext;

            return retVal;
        }

        /// <summary>
        /// Packs the index and three floats bit for bit into the two doubles of a Point2d, so one
        /// parameter can travel through the Point2d-based API.
        /// </summary>
        private unsafe Point2d GetParamFromTriangulatedParameter(TriangulatedParameter parameter)
        {
            Point2d retVal = new Point2d();

            double* first = &retVal.x;
            double* second = &retVal.y;
            Int32* intPtr = (Int32*)first;
            *intPtr = parameter.TriangleIndex;
            ++intPtr;
            Single* singlePtr = (Single*)intPtr;
            *singlePtr = parameter.ParamAlongU;
            Single* singlePtrNext = (Single*)second;
            *singlePtrNext = parameter.ParamAlongV;
            ++singlePtrNext;
            *singlePtrNext = parameter.ParamAlongZ;

            // The doubles are bit patterns, not coordinates; any arithmetic, rounding or
            // conversion applied to them by a caller would corrupt the packed triangle index and
            // floats.
            return retVal;
        }

        #region Functions ported from Scheme

        /// <summary>
        /// Given two points and a line, check if the points lie on the same side of the line
        /// </summary>
        /// <param name="s1">Closest point on the curve to a vertex of the triangle</param>
        /// <param name="s2">next closest point on the line</param>
        private bool IsPointOnSide(Point3d s1, Point3d s2, Point3d p1, Point3d p2) 
        {
            // All offsets are normalised, so only the directions from s1 take part in the side
            // test.
            Vector3d vec = (s2 - s1);
            Vector3d dir = vec.normal();
            Vector3d normal1 = (p1 - s1).normal();
            Vector3d normal2 = (p2 - s1).normal();
            Vector3d cross1 = normal1.crossProduct(dir);
            Vector3d cross2 = normal2.crossProduct(dir);

            // Both cross products point the same way only when p1 and p2 lie on the same side of
            // the line through s1 and s2. A point on the line gives a zero cross product, so the
            // dot is 0 and the result is false.
            double dot = cross1.dotProduct(cross2);

            return (dot > 0.0);
        }

        /// <summary>
        /// Calculates the triangulated parameters given the points of the triangle and a point projected on its plane
        /// </summary>
        private bool IsPointOnTriangle(Point3d pt1, Point3d pt2, Point3d pt3, Point3d point, ref Point3d param) 
        {
            // Unit edge directions, so the projections stored in param.x and param.y are lengths
            // along each edge.
            Vector3d vec1 = (pt2 - pt1).normal();
            Vector3d vec2 = (pt3 - pt1).normal();
            Vector3d cross = vec1.crossProduct(vec2);
            Vector3d normal = cross.normal();
            Vector3d diff = (point - pt1);
            // Signed distance of point from the triangle's plane; its sign follows the winding
            // pt1→pt2→pt3.
            double dist = diff.dotProduct(normal);

            // Accepts only points within 1e-5 of the plane. Callers such as GetParamAtPoint
            // therefore find nothing for points off the mesh.
            double tol = 0.00001;
            if (Math.Abs(dist) > tol)
                return false;

            // Each edge test is negative when point lies outside that edge, judged against the
            // winding normal. The cross product uses unnormalised edges, so the same -tol slack
            // allows a distance beyond the edge that shrinks as the edge grows longer.
            cross = (pt2 - pt1).crossProduct(point - pt2);
            double dot = cross.dotProduct(normal);
            if (dot < -tol)
                return false;

            cross = (pt3 - pt2).crossProduct(point - pt3);
            double dot2 = cross.dotProduct(normal);
            if (dot2 < -tol)
                return false;

            cross = (pt1 - pt3).crossProduct(point - pt1);
            double dot3 = cross.dotProduct(normal);
            if (dot3 < -tol)
                return false;

            // U and V are projections onto the two edge directions, which are generally not
            // orthogonal. Example: corners (0,0,0), (2,0,0), (0,2,0) and point (0.5,1,0) give x =
            // 0.5, y = 1, z = 0.
            param.x = diff.dotProduct(vec1);
            param.y = diff.dotProduct(vec2);
            param.z = dist;

            return true;
        }

        #endregion

        #region IEvaluator Members

        /// <summary>
        /// Returns the parameter of the centroid of the mesh
        /// </summary>
        public Point2d GetParamOfCentroid()
        {
            TriangulatedParameter param = new TriangulatedParameter();
            // An empty index buffer gives -1. Otherwise triangle 0 with U = V = 0, which
            // GetPointAtParam evaluates to that triangle's first corner.
            param.TriangleIndex = (mTriangleMesh.Indices.Length == 0) ? -1 : 0;
            param.ParamAlongU = 0.0f;
            param.ParamAlongV = 0.0f;
            param.ParamAlongZ = 0.0f;

            return GetParamFromTriangulatedParameter(param);
        }

        /// <summary>
        /// Returns the point on the mesh given the parameter
        /// </summary>
        public Point3d GetPointAtParam(Point2d parameter)
        {
            // Index -1 yields the fixed point (0,0,1) rather than a mesh point.
            TriangulatedParameter param = GetTriangulatedParameterFromParam(parameter);
            if (param.TriangleIndex == -1)
                return new Point3d(0, 0, 1);

            // The index is not range-checked here, so it must come from a parameter produced for
            // this same mesh.
            Int32 triangleOffset = 3 * (int)param.TriangleIndex;

            Point3d pt1 = (Point3d)mTriangleMesh.GetVertex(triangleOffset++);
            Point3d pt2 = (Point3d)mTriangleMesh.GetVertex(triangleOffset++);
            Point3d pt3 = (Point3d)mTriangleMesh.GetVertex(triangleOffset++);

            // both vectors are unit normal
            Vector3d vec1 = (pt2 - pt1).normal();
            Vector3d vec2 = (pt3 - pt1).normal();
            Vector3d cross = vec1.crossProduct(vec2);

            // Each direction lies in the triangle's plane and is perpendicular to vec1 or vec2
            // respectively. A line along it through p1 (or p2) holds every point whose projection
            // onto vec1 (or vec2) equals U (or V).
            Vector3d crossvec1 = cross.crossProduct(vec1).normal();
            Vector3d crossvec2 = vec2.crossProduct(cross).normal();

            // Z is ignored, so the result lies on the triangle's plane even if the parameter came
            // from a point slightly off it.
            Point3d p1 = pt1 + vec1 * param.ParamAlongU;
            Point3d p2 = pt1 + vec2 * param.ParamAlongV;

            Line3d curve1 = new Line3d(p1, crossvec1);
            Line3d curve2 = new Line3d(p2, crossvec2);

            Point3d new_pnt = new Point3d();
            // The two lines meet at the point with both projections matching. Example: corners
            // (0,0,0), (2,0,0), (0,2,0) with U 0.5 and V 1 give lines x = 0.5 and y = 1, meeting
            // at (0.5,1,0). That is the inverse of IsPointOnTriangle.
            Point3d pnt = curve1.closestPointTo(curve2, ref new_pnt, Tol.defaultTol);

            return pnt;
        }

        /// <summary>
        /// Returns the normal to the mesh at the given parameter
        /// </summary>
        public Vector3d GetNormalAtParam(Point2d parameter)
        {
            // Index -1 returns +Z, matching the default used by GetPointAtParam.
            TriangulatedParameter param = GetTriangulatedParameterFromParam(parameter);

            if (param.TriangleIndex == -1)
                return new Vector3d(0, 0, 1);

            Int32 triangleOffset = 3 * (int)param.TriangleIndex;

            // With stored normals, the result is the normalised sum of the three corner normals.
            // The value is the same anywhere on the triangle, so U and V play no part.
            if (mTriangleMesh.HasNormals)
            {
                Vector3d normal1 = (Vector3d)mTriangleMesh.GetVertexNormal(triangleOffset++);
                Vector3d normal2 = (Vector3d)mTriangleMesh.GetVertexNormal(triangleOffset++);
                Vector3d normal3 = (Vector3d)mTriangleMesh.GetVertexNormal(triangleOffset++);

                Vector3d temp = normal1 + normal2 + normal3;
                Vector3d normal = temp.normal();

                return normal;
            }
            else
            {
                // Without normals, the face normal from (pt2 - pt1) × (pt3 - pt1) is used, so the
                // winding of the corners sets its sign.
                Point3d pt1 = (Point3d)mTriangleMesh.GetVertex(triangleOffset++);
                Point3d pt2 = (Point3d)mTriangleMesh.GetVertex(triangleOffset++);
                Point3d pt3 = (Point3d)mTriangleMesh.GetVertex(triangleOffset++);

                Vector3d temp = pt2 - pt1;
                Vector3d normal = temp.crossProduct(pt3 - pt1).normal();

                return normal;
            }
        }

        /// <summary>
        /// Given a point, returns the parameter of the closest point on the surface to it
        /// </summary>
        public Point2d GetParamAtPoint(Point3d point)
        {
            // Starts as "no triangle". If no triangle contains the point within
            // IsPointOnTriangle's tolerances, index -1 is returned with U = V = 0.
            TriangulatedParameter param = new TriangulatedParameter();
            param.TriangleIndex = -1;
            param.ParamAlongU = 0.0f;
            param.ParamAlongV = 0.0f;
            // float.MaxValue guarantees the first triangle that accepts the point replaces this
            // start value.
            param.ParamAlongZ = float.MaxValue;

            // Every triangle is tested; where several accept the point (shared edges or overlaps),
            // the one whose plane is nearest wins. On an exact tie the earlier triangle stays,
            // because the comparison is strict.
            for (int triangle = 0; triangle < mTriangleMesh.PrimitiveCount; ++triangle)
            {
                int triangleOffset = triangle * 3;
                Point3f pt1 = mTriangleMesh.GetVertex(triangleOffset++);
                Point3f pt2 = mTriangleMesh.GetVertex(triangleOffset++);
                Point3f pt3 = mTriangleMesh.GetVertex(triangleOffset++);

                Point3d newParam = new Point3d();
                if (IsPointOnTriangle((Point3d)pt1, (Point3d)pt2, (Point3d)pt3, point, ref newParam))
                {
                    if (Math.Abs(newParam.z) < Math.Abs(param.ParamAlongZ))
                    {
                        param.TriangleIndex = triangle;
                        // Narrowing to float limits the precision of the stored U, V and Z.
                        param.ParamAlongU = (float)newParam.x;
                        param.ParamAlongV = (float)newParam.y;
                        param.ParamAlongZ = (float)newParam.z;
                    }
                }
            }

            return GetParamFromTriangulatedParameter(param);
        }

        /// <summary>
        /// Returns the tangents to the mesh at the given parameter
        /// </summary>
        public void GetTangentsAtParam(Point2d parameter, out Vector3d vecU, out Vector3d vecV)
        {
            // Defaults of X and Y are returned unchanged when the index is -1.
            vecU = new Vector3d(1, 0, 0);
            vecV = new Vector3d(0, 1, 0);

            TriangulatedParameter param = GetTriangulatedParameterFromParam(parameter);
            if (param.TriangleIndex == -1)
                return;

            Int32 triangleOffset = 3 * (int)param.TriangleIndex;

            Point3d pt1 = (Point3d)mTriangleMesh.GetVertex(triangleOffset++);
            Point3d pt2 = (Point3d)mTriangleMesh.GetVertex(triangleOffset++);
            Point3d pt3 = (Point3d)mTriangleMesh.GetVertex(triangleOffset++);

            // Only the geometric face normal is used here, even when the mesh stores vertex
            // normals.
            Vector3d cross = (pt2 - pt1).crossProduct(pt3 - pt1);

            Vector3d normal = cross.normal();

            // vecU runs along the first edge, and normal × vecU gives a unit vector in the plane
            // at a right angle to it. Both tangents are constant over the triangle.
            vecU = (pt2 - pt1).normal();
            vecV = normal.crossProduct(vecU).normal();
        }

        /// <summary>
        /// Returns the closest point on mesh to the given point
        /// </summary>
        public Point3d GetClosestPointTo(Point3d pnt, Tol tol)
        {
            // First pass: find the nearest corner by squared distance, which avoids a square root
            // per vertex. Shared vertices are visited once per triangle, which does not change the
            // minimum.
            double dist = double.PositiveInfinity;
            int? best_vtx = null;

            for (int triangle = 0; triangle < mTriangleMesh.PrimitiveCount; ++triangle)
            {
                int triangleOffset = triangle * 3;
                for (int vtx = 0; vtx < 3; ++vtx)
                {
                    Point3d point = (Point3d)mTriangleMesh.GetVertex(triangleOffset + vtx);
                    double d = (point - pnt).lengthSqrd();
                    if (d < dist)
                    {
                        dist = d;
                        best_vtx = triangleOffset + vtx;
                    }
                }
            }

            // With no triangles, no corner is found and the origin is returned.
            if (!best_vtx.HasValue)
                return Point3d.kOrigin;

            dist = Math.Sqrt(dist);
            Point3d min_pnt = (Point3d)mTriangleMesh.GetVertex(best_vtx.Value);
            // A query point lying on a vertex, within tol.equalPoint, ends the search at once.
            if (dist < tol.equalPoint)
                return min_pnt;

            Point3d best_pnt = min_pnt;
            double min_dist = dist;

            // Unit vector from pnt toward the nearest corner. Any mesh point closer than dist must
            // project onto dir by less than dist.
            Vector3d dir = 1.0 / dist * (min_pnt - pnt);

            for (int triangle = 0; triangle < mTriangleMesh.PrimitiveCount; ++triangle)
            {
                int triangleOffset = triangle * 3;

                bool compute = false;
                bool[] active = new bool[3];
                for (int vtx = 0; vtx < 3; ++vtx)
                {
                    Point3d point = (Point3d)mTriangleMesh.GetVertex(triangleOffset + vtx);
                    double s = (point - pnt).dotProduct(dir);
                    // A corner with s < dist lies on pnt's side of the plane through min_pnt
                    // normal to dir. A triangle with no such corner lies entirely beyond that
                    // plane and is skipped. active[k] marks the edge opposite corner k as having a
                    // corner on the near side.
                    if (s < dist)
                    {
                        compute = true;
                        active[(vtx + 1) % 3] = true;
                        active[(vtx + 2) % 3] = true;
                    }
                }

                if (compute)
                {
                    // temp = v0 - v2 and, below, temp2 = v1 - v2 are the edges from v2 used for
                    // the projection.
                    Vector3d temp = (Vector3d)(mTriangleMesh.GetVertex(triangleOffset) - mTriangleMesh.GetVertex(triangleOffset + 2));

                    // v0 coinciding with v2 collapses the triangle to segment v0–v1, so only that
                    // segment is measured.
                    if (temp.isZeroLength(tol)
                        && active[0] && active[2])
                    {
                        Point3d new_pnt = new LineSeg3d((Point3d)mTriangleMesh.GetVertex(triangleOffset),
                                                        (Point3d)mTriangleMesh.GetVertex(triangleOffset + 1)).closestPointTo(pnt, tol);
                        double new_dist = new_pnt.distanceTo(pnt);

                        if (new_dist < min_dist)
                        {
                            min_dist = new_dist;
                            best_pnt = new_pnt;
                        }
                    }
                    else
                    {
                        Vector3d temp2 = (Vector3d)(mTriangleMesh.GetVertex(triangleOffset + 1) - mTriangleMesh.GetVertex(triangleOffset + 2));

                        // v1 coinciding with v2 also collapses the triangle to segment v0–v1.
                        if (temp2.isZeroLength(tol)
                            && active[1] && active[2])
                        {
                            Point3d new_pnt = new LineSeg3d((Point3d)mTriangleMesh.GetVertex(triangleOffset),
                                                            (Point3d)mTriangleMesh.GetVertex(triangleOffset + 1)).closestPointTo(pnt, tol);
                            double new_dist = new_pnt.distanceTo(pnt);

                            if (new_dist < min_dist)
                            {
                                min_dist = new_dist;
                                best_pnt = new_pnt;
                            }
                        }
                        else
                        {
                            // Projects pnt onto the triangle's plane by solving the 2×2 normal
                            // equations for weights a on v0 and b on v1, with v2 as the origin.
                            Vector3d p1 = pnt - (Point3d)mTriangleMesh.GetVertex(triangleOffset + 2);

                            double d11 = temp.dotProduct(temp);
                            double d12 = temp2.dotProduct(temp);
                            double d22 = temp2.dotProduct(temp2);
                            double d11p = p1.dotProduct(temp);
                            double d12p = p1.dotProduct(temp2);

                            double det = d11 * d22 - d12 * d12;
                            // A zero determinant means the two edges are parallel, so the corners
                            // are collinear and the longest segment covering all three is used.
                            if (det == 0.0)
                            {
                                // Opposite edge directions (d12 < 0) put v2 between v0 and v1, so
                                // segment v0–v1 covers the triangle.
                                if ((d12 < 0.0) && active[2])
                                {
                                    Point3d new_pnt = new LineSeg3d((Point3d)mTriangleMesh.GetVertex(triangleOffset),
                                                                    (Point3d)mTriangleMesh.GetVertex(triangleOffset + 1)).closestPointTo(pnt, tol);
                                    double new_dist = new_pnt.distanceTo(pnt);

                                    if (new_dist < min_dist)
                                    {
                                        min_dist = new_dist;
                                        best_pnt = new_pnt;
                                    }
                                }
                                else if (temp.lengthSqrd() > temp2.lengthSqrd() && active[1])
                                {
                                    Point3d new_pnt = new LineSeg3d((Point3d)mTriangleMesh.GetVertex(triangleOffset),
                                                                    (Point3d)mTriangleMesh.GetVertex(triangleOffset + 2)).closestPointTo(pnt, tol);
                                    double new_dist = new_pnt.distanceTo(pnt);

                                    if (new_dist < min_dist)
                                    {
                                        min_dist = new_dist;
                                        best_pnt = new_pnt;
                                    }
                                }
                                else if (active[0])
                                {
                                    Point3d new_pnt = new LineSeg3d((Point3d)mTriangleMesh.GetVertex(triangleOffset + 1),
                                                                    (Point3d)mTriangleMesh.GetVertex(triangleOffset + 2)).closestPointTo(pnt, tol);
                                    double new_dist = new_pnt.distanceTo(pnt);

                                    if (new_dist < min_dist)
                                    {
                                        min_dist = new_dist;
                                        best_pnt = new_pnt;
                                    }
                                }
                            }
                            else
                            {
                                // Cramer's rule on [d11 d12; d12 d22]·[a b] = [d11p d12p].
                                // Example: v0 (1,0,0), v1 (0,1,0), v2 at the origin and pnt
                                // (0.25,0.25,5) give a = b = 0.25 and alpha = 0.5, so the foot is
                                // (0.25,0.25,0).
                                double a = (d22 * d11p - d12 * d12p) / det;
                                double b = (d11 * d12p - d12 * d11p) / det;
                                double alpha = 1.0 - a - b;

                                // Collects the corners whose barycentric weight is negative. The
                                // three weights sum to 1, so at most two can be negative.
                                List<int> outside = new List<int>();

                                if (a < 0.0) outside.Add(0);
                                if (b < 0.0) outside.Add(1);
                                if (alpha < 0.0) outside.Add(2);

                                // All weights non-negative means the plane projection lies inside
                                // the triangle, so that foot point is the candidate.
                                if (outside.Count == 0)
                                {
                                    Point3d new_pnt = new Point3d(a * mTriangleMesh.GetVertex(triangleOffset).x + b * mTriangleMesh.GetVertex(triangleOffset + 1).x + alpha * mTriangleMesh.GetVertex(triangleOffset + 2).x,
                                                                          a * mTriangleMesh.GetVertex(triangleOffset).y + b * mTriangleMesh.GetVertex(triangleOffset + 1).y + alpha * mTriangleMesh.GetVertex(triangleOffset + 2).y,
                                                                          a * mTriangleMesh.GetVertex(triangleOffset).z + b * mTriangleMesh.GetVertex(triangleOffset + 1).z + alpha * mTriangleMesh.GetVertex(triangleOffset + 2).z);

                                    double new_dist = new_pnt.distanceTo(pnt);

                                    if (new_dist < min_dist)
                                    {
                                        min_dist = new_dist;
                                        best_pnt = new_pnt;
                                    }
                                }
                                else if (outside.Count == 1 && active[outside[0]])
                                {
                                    int i = outside[0];
                                    Point3d new_pnt = new LineSeg3d((Point3d)mTriangleMesh.GetVertex(triangleOffset + (i + 1) % 3),
                                                                    (Point3d)mTriangleMesh.GetVertex(triangleOffset + (i + 2) % 3)).closestPointTo(pnt, tol);
                                    double new_dist = new_pnt.distanceTo(pnt);

                                    if (new_dist < min_dist)
                                    {
                                        min_dist = new_dist;
                                        best_pnt = new_pnt;
                                    }
                                }
                                else if (outside.Count == 2)
                                {
                                    // The corner indices sum to 3, so this gives the single corner
                                    // with non-negative weight. For example, outside {0,2} gives
                                    // 1.
                                    int i = (3 - outside[0] - outside[1]);

                                    // pnt is tested against each edge leaving corner i, and the
                                    // first edge it projects forward onto is searched. If neither
                                    // test passes, the nearest point is corner i itself, and phase
                                    // one already covered it.
                                    if ((pnt - (Point3d)mTriangleMesh.GetVertex(triangleOffset + i)).dotProduct((Vector3d)(mTriangleMesh.GetVertex(triangleOffset + (i + 1) % 3) - mTriangleMesh.GetVertex(triangleOffset + i))) > 0)
                                    {
                                        Point3d new_pnt = new LineSeg3d((Point3d)mTriangleMesh.GetVertex(triangleOffset + (i + 1) % 3),
                                                                        (Point3d)mTriangleMesh.GetVertex(triangleOffset + i)).closestPointTo(pnt, tol);

                                        double new_dist = new_pnt.distanceTo(pnt);

                                        if (new_dist < min_dist)
                                        {
                                            min_dist = new_dist;
                                            best_pnt = new_pnt;
                                        }
                                    }
                                    else if ((pnt - (Point3d)mTriangleMesh.GetVertex(triangleOffset + i)).dotProduct((Vector3d)(mTriangleMesh.GetVertex(triangleOffset + (i + 2) % 3) - mTriangleMesh.GetVertex(triangleOffset + i))) > 0)
                                    {
                                        Point3d new_pnt = new LineSeg3d((Point3d)mTriangleMesh.GetVertex(triangleOffset + (i + 2) % 3),
                                                                        (Point3d)mTriangleMesh.GetVertex(triangleOffset + i)).closestPointTo(pnt, tol);

                                        double new_dist = new_pnt.distanceTo(pnt);

                                        if (new_dist < min_dist)
                                        {
                                            min_dist = new_dist;
                                            best_pnt = new_pnt;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // Candidates only replace best_pnt when strictly closer, so the nearest corner from
            // the first pass is returned when no triangle improves on it.
            return best_pnt;
        }

        #endregion
    }
}
