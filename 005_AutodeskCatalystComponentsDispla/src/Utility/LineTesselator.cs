using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;

namespace Autodesk.Catalyst.Components.Display.Utility
{
    /// <summary>
    /// Turns polyline into a list  of points describing a triangulated cylinder along the polyline
    /// </summary>
    internal class LineTesselator
    {
        internal enum JoinStyle : byte
        {
            Bevel = 0, Miter, Round
        }

        internal enum CapStyle : byte
        {
            Flush = 0, Square, Round
        }

        /// <summary>
        /// Indexed by the byte value of JoinStyle, so the order here must match the enum order.
        /// </summary>
        static int[] TrianglesPerJoin = {1, 3, 8}; //1 quad = 1 triangle, 1 miter = 3 triangle, 1 round = 8 triangles
        /// <summary>
        /// Indexed by the byte value of CapStyle, so the order here must match the enum order.
        /// </summary>
        static int[] TrianglesPerCap = {0, 2, 8}; //flush = 0 triangle, 1 quad = 2 triangle, 1 round = 8 triangles

        float mWidth;       //half the width of the line
        Vector3f mNormal = Vector3f.kAxisZ; //all of the lines in the polyline must be on similar planes
                                           //they don't have to be completely aligned
        JoinStyle mJoinStyle; //the kind of join to use between lines in the polyline
        CapStyle mCapStyle; //the kind of cap to use at the ends of the polyline
        float mClipMiterRation;   //at what point to we clip miters so they don't get too spikey, given as a multiple of mWidth

        internal LineTesselator(float fWidth, Vector3f normal, JoinStyle joinStyle, CapStyle capStyle, float fClipMiterRatio)
        {
            mNormal = normal;
            // Stored as half width, because every offset is taken from the centreline to one side.
            mWidth = fWidth / 2.0f;
            mJoinStyle = joinStyle;
            mCapStyle = capStyle;
            mClipMiterRation = fClipMiterRatio;
        }

        int GetTriangleCount(int nPts, bool bClosed)
        {
            int nPerJoin = TrianglesPerJoin[(byte)mJoinStyle];
            int nPerCap = TrianglesPerCap[(byte)mCapStyle];
            int nSegs = nPts - 1;
            // Each segment adds a box of 2 triangles. Open: 2 caps and nSegs-1 joins, so 4 points
            // with miter and round caps give 6 + 16 + 2*3 = 28. Closed: one join per segment and
            // no caps. Only used to size the output list.
            int nTris = bClosed ? 2 * nSegs + nSegs * nPerJoin : 2 * nSegs + 2 * nPerCap + (nSegs - 1) * nPerJoin;
            return nTris;
        }

        //tesselate a line segment into a box shape made of two triangles
        void BoxSeg(ref Point3f A, ref Point3f B, List<Point3f> outPts)
        {
            // A segment of zero length, or one parallel to mNormal, has no defined side direction
            // and adds no triangles.
            Vector3f vec = B - A;

            if (vec.isZeroLength(Tol.defaultTol)) return;
            Vector3f normal = vec.normal ();
            Vector3f axle = normal.crossProduct (mNormal);
            if (axle.isZeroLength(Tol.defaultTol)) return; 
            Vector3f side = axle.normal () * mWidth;

            // Two triangles (A-, A+, B+) and (B+, B-, A-) share the diagonal from A-side to
            // B+side.
            outPts.Add (A - side);
            outPts.Add (A + side);
            outPts.Add (B + side);
            outPts.Add (B + side);
            outPts.Add (B - side);
            outPts.Add (A - side);
        }

        //does the appropriate sort of join between two lines
        void Join(ref Point3f A, ref Point3f B, ref Point3f C, List<Point3f> outPts)
        {
            switch (mJoinStyle)
            {
                case JoinStyle.Bevel:
                    JoinBevel(ref A, ref B, ref C, outPts);
                    break;
                case JoinStyle.Miter:
                    JoinMiter(ref A, ref B, ref C, outPts);
                    break;
                case JoinStyle.Round:
                    JoinRound(ref A, ref B, ref C, outPts);
                    break;
                default:
                    JoinBevel(ref A, ref B, ref C, outPts);
                    break;
            }
        }

        void JoinBevel(ref Point3f A, ref Point3f B, ref Point3f C, List<Point3f> outPts)
        {
            Vector3f vec1 = B - A;
            if (vec1.isZeroLength(Tol.defaultTol)) return;
            Vector3f normal1 = vec1.normal();
            Vector3f axle1 = normal1.crossProduct(mNormal);
            if (axle1.isZeroLength(Tol.defaultTol)) return;
            Vector3f side1 = axle1.normal() * mWidth;

            Vector3f vec2 = C - B;
            if (vec2.isZeroLength(Tol.defaultTol)) return;
            Vector3f normal2 = vec2.normal();
            Vector3f axle2 = normal2.crossProduct(mNormal);
            if (axle2.isZeroLength(Tol.defaultTol)) return;
            Vector3f side2 = axle2.normal() * mWidth;

            Vector3f crossVec = normal1.crossProduct(normal2);
            // The sign shows which way the polyline turns about mNormal, and so which side of B
            // needs the gap between the two boxes filled.
            bool bClockwise = crossVec.dotProduct(mNormal) > 0;

            if (bClockwise)
            {
                outPts.Add (B + side1);
                outPts.Add (B + side2);
                outPts.Add (B - side2);
            }
            else
            {
                outPts.Add (B + side2);
                outPts.Add (B - side1);
                outPts.Add (B - side2);
            }
        }

        void JoinMiter(ref Point3f A, ref Point3f B, ref Point3f C, List<Point3f> outPts)
        {
            Vector3f vec1 = B - A;
            if (vec1.isZeroLength(Tol.defaultTol)) return;
            Vector3f normal1 = vec1.normal();

            Vector3f vec2 = C - B;
            if (vec2.isZeroLength(Tol.defaultTol)) return;
            Vector3f normal2 = vec2.normal();

            // The difference of the two unit directions points across the corner. When they are
            // equal the lines are collinear, and the side axle of the second segment is used
            // instead.
            Vector3f lineBisect = normal2 - normal1;
            if (lineBisect.isZeroLength(Tol.defaultTol))
                lineBisect = normal2.crossProduct(mNormal).normal();
            else
                lineBisect = lineBisect.normal();
            Vector3f miter = normal2.crossProduct(lineBisect);
            // miter is the cross product of two unit vectors, so its length is the sine of the
            // angle between them. Dividing the half width by it stretches the miter point as the
            // corner gets sharper.
            float scaleFactor = mWidth / miter.length();
            Vector3f miterVec = lineBisect * -scaleFactor;
            // Checked only after the division, so a zero-length miter has already produced an
            // infinite or NaN scaleFactor before the return.
            if (miter.isZeroLength(Tol.defaultTol)) return;
            Vector3f miterNormal = miter.normal();
            Vector3f axle1 = normal1.crossProduct(miterNormal) * mWidth;
            Vector3f axle2 = normal2.crossProduct(miterNormal) * mWidth;

            // A miter longer than mClipMiterRation half widths is cut flat. For example, with a
            // ratio of 2 and a half width of 1, a miter of length 3 is clipped by 1.
            if (miterVec.length() > mClipMiterRation * mWidth)
            {
                float clipping = miterVec.length() - mClipMiterRation * mWidth;
                // Converts the clipped length along the miter into a distance along each segment
                // direction. This uses cos = sqrt(1 - sin^2) with sin = miter.length().
                float newmitlen = (float)(clipping / System.Math.Sqrt (1 - miter.length() * miter.length()));
                Vector3f bm1 = miterVec - normal1 * newmitlen;
                Vector3f bm2 = miterVec + normal2 * newmitlen;

                // Three triangles: two cover the clipped miter quad and one fills between B, the
                // clip edge and axle1.
                outPts.Add (B + axle2);
                outPts.Add (B + bm1);
                outPts.Add (B + bm2);
                outPts.Add (B + axle2);
                outPts.Add (B + bm2);
                outPts.Add (B);
                outPts.Add (B);
                outPts.Add (B + bm2);
                outPts.Add (B + axle1);
            }
            else
            {
                // Unclipped miter: two triangles fan from B to the miter point.
                outPts.Add (B);
                outPts.Add (B + axle2);
                outPts.Add (B + miterVec);
                outPts.Add (B);
                outPts.Add (B + miterVec);
                outPts.Add (B + axle1);
            }
        }

        void JoinRound(ref Point3f A, ref Point3f B, ref Point3f C, List<Point3f> outPts)
        {
        }

        void StartCap(ref Point3f A, ref Point3f B, List<Point3f> outPts)
        {
            switch (mCapStyle)
            {
                case CapStyle.Round:
                    StartCapRound (ref A, ref B, outPts);
                    break;
                case CapStyle.Square:
                    StartCapSquare (ref A, ref B, outPts);
                    break;
                default:
                    break;
            }
        }

        void EndCap(ref Point3f A, ref Point3f B, List<Point3f> outPts)
        {
            // An end cap is a start cap with the segment reversed, so it faces away from the last
            // interior point.
            StartCap(ref B, ref A, outPts);
        }

        //fill the triangle list for triangles that go from A to B going towards C
        //if the angle between A, C, and B is > limitCur, then tesselate a circular piece of pie instead
        void GenPieSlice(Point3f A, Point3f C, Point3f B, float rad, float limitCos, List<Point3f> outPts)
        {
            Vector3f vecA = A - C;
            if (vecA.isZeroLength(Tol.defaultTol))
                return;
            Vector3f normalA = vecA.normal();

            Vector3f vecB = B - C;
            if (vecB.isZeroLength(Tol.defaultTol))
                return;
            Vector3f normalB = vecB.normal();

            // Stops when the angle between the two radii is small enough (cos above limitCos).
            // Otherwise the arc is split at the bisector and each half is recursed on. With a
            // limit of 0.9, about 25 degrees, a quarter circle ends as 4 slices.
            if (normalA.dotProduct(normalB) > limitCos)
            {
                outPts.Add (C);
                outPts.Add (C + normalA * rad);
                outPts.Add (C + normalB * rad);
                return;
            }
            // normalA and normalB must not point in opposite directions, or their sum is zero and
            // has no normal. Callers pass at most quarter circles.
            Vector3f bisecter = (normalA + normalB).normal();
            GenPieSlice(A, C, C + bisecter, rad, limitCos, outPts);
            GenPieSlice(C + bisecter, C, B, rad, limitCos, outPts);
        }


        //round start cap.  generates a half-circle facing away from B, letting the first line segment (A->B) get 
        //covered up
        void StartCapRound(ref Point3f A, ref Point3f B, List<Point3f> outPts)
        {
            Vector3f vec = B - A;
            if (vec.isZeroLength(Tol.defaultTol)) return;
            Vector3f normal = vec.normal();
            Vector3f axle = normal.crossProduct(mNormal);
            if (axle.isZeroLength(Tol.defaultTol)) return;
            Vector3f Y = axle.normal() * mWidth;

            // The point one half width behind A on the segment's axis. It splits the half circle
            // into two quarter arcs.
            Point3f mC = A - normal * mWidth; //this is where our C will be for the arc generation routine
            //do two pie slices facing away from B
            GenPieSlice(A + Y, A, mC, mWidth, 0.9f, outPts);
            GenPieSlice(mC, A, A - Y, mWidth, 0.9f, outPts);
        }

        //square start cap
        void StartCapSquare(ref Point3f A, ref Point3f B, List<Point3f> outPts)
        {
            Vector3f vec = B - A;
            if (vec.isZeroLength(Tol.defaultTol)) return;
            Vector3f normal = vec.normal();
            Vector3f axle = normal.crossProduct(mNormal);
            if (axle.isZeroLength(Tol.defaultTol)) return;
            Vector3f Y = axle.normal() * mWidth;

            Point3f mC = A - normal * mWidth; //this is where our C will be for the arc generation routine

            //two triangles facing away from B
            outPts.Add (A + Y);
            outPts.Add (A - Y);
            outPts.Add (mC + Y);
            outPts.Add (mC + Y);
            outPts.Add (A - Y);
            outPts.Add (mC - Y);
        }

        //the top level routine that tesselates a polyline into a list of triangles
        internal List<Point3f> Tesselate(List<Point3f> pointsOnLine)
        {
            List<Point3f> outPts = null;
            int nPts = pointsOnLine.Count;

            if (nPts > 1)
            {
                //a polyline is closed if its first and last points are the same.  In that case we can treat it as a polygon
                bool bClosed = (pointsOnLine[0] - pointsOnLine[nPts - 1]).length() < Tol.defaultTol.equalPoint;

                // Capacity only. Degenerate segments and empty round joins add fewer points.
                outPts = new List<Point3f> (GetTriangleCount (nPts, bClosed) * 3);


                //generate quads for the straight sections of the line.  The quads overlap at the joins
                int i;
                // The boxes overlap at shared points. Joins only fill the wedge left on the outer
                // side of each bend.
                for (i = 0; i < nPts - 1; i++)
                {
                    Point3f A = pointsOnLine [i];
                    Point3f B = pointsOnLine [i + 1];
                    BoxSeg (ref A, ref B, outPts);
                }

                // Every interior point gets a join, on closed and open lines alike.
                for (i = 0; i < nPts - 2; i++)
                {
                    Point3f A = pointsOnLine [i];
                    Point3f B = pointsOnLine [i + 1];
                    Point3f C = pointsOnLine [i + 2];
                    Join (ref A, ref B, ref C, outPts);
                }

                if (bClosed)
                {
                    // A closed two-point line is a single point. A tiny offset gives a direction,
                    // so the caps draw a dot.
                    if (nPts == 2)
                    {
                        //generate a tiny offset perpendicular to the normal so the cap direction is defined
                        Vector3f joinU = (Vector3f)mNormal.perpVector ();
                        joinU.normalize ();
                        joinU = joinU * (mWidth * 0.0001f);
                        Point3f A = pointsOnLine [0];
                        Point3f B = pointsOnLine [1] + joinU;
                        StartCap (ref A, ref B, outPts);
                        EndCap (ref A, ref B, outPts);
                    }
                    else
                    {
                        // Closed lines also get a join at the seam, and no caps.
                        // The seam join uses the second-to-last point, then point 0 (equal to the
                        // last point), then point 1.
                        Point3f lastA = pointsOnLine [nPts - 2];
                        Point3f lastB = pointsOnLine [0];
                        Point3f lastC = pointsOnLine [1];
                        Join (ref lastA, ref lastB, ref lastC, outPts);
                    }
                }
                else
                {
                    Point3f firstA = pointsOnLine [0];
                    Point3f firstB = pointsOnLine [1];
                    StartCap (ref firstA, ref firstB, outPts);
                    Point3f endA = pointsOnLine [nPts - 2];
                    Point3f endB = pointsOnLine [nPts - 1];
                    EndCap (ref endA, ref endB, outPts);
                }
            }
            // Null when fewer than two points are given.
            return outPts;
        }
    }
}
