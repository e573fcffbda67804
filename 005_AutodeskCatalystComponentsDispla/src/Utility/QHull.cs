/*
 * Wraps a native convex-hull library that is loaded at runtime, and uses it to test whether two 2D
 * point sets overlap. The single, lazily created instance loads the DLL once and binds two of its
 * exports as delegates. If any step fails, the delegates stay null, and both query methods then
 * report failure instead of calling native code. TestTwoPolygonsOverlap turns each point set into
 * hull edges with GetConvexLinesFromPoints, then runs a separating-axis check with
 * TestUnderlapLines on every edge of both hulls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Win32;

namespace Autodesk.Catalyst.Components.Display.Utility
{
    public class QHull
    {
        /// <summary>
        /// The DLL is loaded from the platform-specific plugin directory rather than from the
        /// default search path.
        /// </summary>
        const string QHullDllName = @"ConvexHull.dll";



        /// <summary>
        /// Set on the first use of Instance and kept even when loading fails, so a failed load is
        /// never retried.
        /// </summary>
        private static QHull mQHull;

        #region DLL import

        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr LoadLibrary(string dllname);

        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetProcAddress(IntPtr hModule, string procname);

        /// <summary>
        /// Returns 0 on success, as the callers below use it. facenum and datanum give the lengths
        /// of the arrays GetFaceInfo must receive, and dim is the number of coordinates per point
        /// in add.
        /// </summary>
        internal unsafe delegate int ComputeConvexHull(int numpoints, [In]double[] add, out int facenum, out int datanum, int dim);
        /// <summary>
        /// Takes no hull handle, so it copies out the result of the most recent ComputeConvexHull
        /// call into arrays the caller allocates.
        /// </summary>
        internal unsafe delegate void GetFaceInfo([MarshalAs(UnmanagedType.LPArray)] int[] facePointNumber, [MarshalAs(UnmanagedType.LPArray)] int[] facePointIndex);

        ComputeConvexHull mComputeConvexHull;
        GetFaceInfo mGetFaceInfo;

        #endregion

        #region Construct QHull helpers


        /// <summary>
        /// To setup direct DLL interfaces for Convex hull for faster performance
        /// </summary>

        QHull()
        {
            string idir = Configuration.PlatformSpecificPluginLocation.FullName;

            IntPtr pDll = LoadLibrary(idir + "\\" + QHullDllName);
            IntPtr pAddressOfCch = GetProcAddress(pDll, "compute_convex_hull");
            IntPtr pAddressOfGcfi = GetProcAddress(pDll, "get_face_info");

            // Any of the three handles may be zero, so all are checked together before any
            // delegate is bound.
            if (pDll == IntPtr.Zero || pAddressOfCch == IntPtr.Zero || pAddressOfGcfi == IntPtr.Zero)
            {
                Kernel32.FreeLibrary(pDll);
                return;
            }
            // Binding happens only after every handle is valid, so the two delegates are either
            // both set or both null.
            mComputeConvexHull = (ComputeConvexHull)
                Marshal.GetDelegateForFunctionPointer(
                    pAddressOfCch, typeof(ComputeConvexHull));
            mGetFaceInfo = (GetFaceInfo)
                Marshal.GetDelegateForFunctionPointer(
                    pAddressOfGcfi, typeof(GetFaceInfo));
        }
        #endregion

        public static QHull Instance
        {
            get
            {
                if (mQHull == null)
                {
                    mQHull = new QHull();
                }
                return mQHull;
            }
        }

        /// <summary>
        /// coordinates holds pointCount x,y,z triples, since the dimension is fixed at 3 below.
        /// When the native call fails or the library is unavailable, both out arrays are null and
        /// false is returned.
        /// </summary>
        public bool GetConvexHullFaceAndPoints(double[] coordinates, int pointCount, out int[] facePointNumber, out int[] pointsIndex)
        {
            if ((null == mComputeConvexHull) || (null == mGetFaceInfo))
            {
                facePointNumber = null;
                pointsIndex = null;
                coordinates = null;
                return false;
            }


            int faceNum = 0, dataIndexNum = 0;

            // The arrays are sized from this call's outputs before GetFaceInfo fills them, so the
            // two native calls must stay in this order with no other compute call in between.
            int ret = mComputeConvexHull(pointCount, coordinates, out faceNum, out dataIndexNum, 3);
            if (ret == 0)
            {
                facePointNumber = new int[faceNum];
                pointsIndex = new int[dataIndexNum];
                mGetFaceInfo(facePointNumber, pointsIndex);
            }
            else
            {
                facePointNumber = null;
                pointsIndex = null;
            }

            return ret == 0;
        }

        /// <summary>
        /// Returns hull edges as a flat list in which each consecutive pair of points is one
        /// segment. It returns null only when the native library is unavailable.
        /// </summary>
        private List<Point2d> GetConvexLinesFromPoints(List<Point2d> pointList)
        {
            if ((null == mComputeConvexHull) || (null == mGetFaceInfo))
            {
                return null;
            }

            // Duplicates are removed first, so the native call and the small-count branch work on
            // distinct points. The set's enumeration order decides which point counts as first.
            HashSet<Point2d> hashSet = new HashSet<Point2d>();

            foreach (Point2d point in pointList)
            {
                hashSet.Add(point);
            }

            //handle the case of 0 or 1 or 2 distinct points
            if (hashSet.Count < 3)
            {
                // Fewer than three distinct points cannot form a 2D hull, so one segment is
                // returned: a single point gives that point twice, two points give the segment
                // between them, and an empty input gives Point2d.kOrigin twice.
                int distinctPointCount = 0;
                Point2d firstPoint = Point2d.kOrigin;
                Point2d secondPoint = Point2d.kOrigin;
                foreach (Point2d testPoint in hashSet)
                {
                    distinctPointCount++;
                    if (1 == distinctPointCount)
                    {
                        firstPoint = testPoint;
                    }
                    else
                    {
                        secondPoint = testPoint;
                    }
                }

                List<Point2d> result = new List<Point2d>();

                if (1 == distinctPointCount)
                {
                    result.Add(firstPoint);
                    result.Add(firstPoint);
                }
                else
                {
                    result.Add(firstPoint);
                    result.Add(secondPoint);
                }

                return result;
            }

            //transfer Point2d list to double array
            int count3 = 0;
            // Sized by the input count, which is at least the distinct count, so the loop stays in
            // bounds. Only the first hashSet.Count pairs are filled.
            double[] unstructedGrid = new double[pointList.Count * 2];
            foreach (Point2d point in hashSet)
            {
                unstructedGrid[count3++] = point.x;
                unstructedGrid[count3++] = point.y;
            }


            //call compute functions
            int faceNum = 0, dataIndexNum = 0;

            // With dimension 2, the grid is read as x,y pairs, and each pointsIndex value indexes
            // a pair; hence the *2 and *2+1 offsets below.
            int ret = mComputeConvexHull(hashSet.Count, unstructedGrid, out faceNum, out dataIndexNum, 2);

            if (ret == 0)
            {
                int[] facePointNumber = new int[faceNum];
                int[] pointsIndex = new int[dataIndexNum];
                mGetFaceInfo(facePointNumber, pointsIndex);

                //create the return line pairs
                List<Point2d> outLines = new List<Point2d>();

                for (int i = 0; i < pointsIndex.Count(); i++)
                {
                    // Consecutive entries become the two endpoints of one hull edge.
                    outLines.Add(new Point2d(unstructedGrid[pointsIndex[i] * 2], unstructedGrid[pointsIndex[i] * 2 + 1]));
                }

                return outLines;

            }
            else
            {
                // A native failure is handled as if all points lie on one line. Each point is
                // projected onto the unit direction from the first point to the second, and the
                // lowest and highest projections give the ends of a single segment.
                List<Point2d> outLines = new List<Point2d>();

                Point2d outmostLine1Pt1 = Point2d.kOrigin;
                Point2d outmostLine1Pt2 = Point2d.kOrigin;

                Point2d outmostLine2Pt1 = Point2d.kOrigin;

                double min, max;
                min = max = 0;

                int count = 0;

                Vector2d baseVector = Vector2d.kZeroVec;
                foreach (Point2d point in hashSet)
                {
                    count++;
                    if (1 == count)
                    {
                        outmostLine1Pt1 = point;
                        continue;
                    }
                    else if (2 == count)//calculate the base vector
                    {
                        baseVector = point - outmostLine1Pt1;
                        baseVector.normalize();
                    }

                    Vector2d vector = point - outmostLine1Pt1;

                    double dotResult = vector.dotProduct(baseVector);

                    // min and max start at 0, the first point's own projection, so the first point
                    // always lies within the range. Example: points enumerated as (0,0), (2,0),
                    // (-1,0) give base (1,0), max 2 and min -1, which yields the segment
                    // (-1,0)-(2,0).
                    if (dotResult > max)
                    {
                        max = dotResult;
                    }
                    else if (dotResult < min)
                    {
                        min = dotResult;
                    }
                }

                outmostLine1Pt2 = outmostLine1Pt1 + baseVector * min;
                outmostLine2Pt1 = outmostLine1Pt1 + baseVector * max;

                outLines.Add(outmostLine1Pt2);
                outLines.Add(outmostLine2Pt1);

                return outLines;
            }
        }

        /// <summary>
        /// 1. project the points of ptList1 onto the normal of direction through center
        /// 2. project the points of ptList2 onto the normal of direction through center
        /// 3. return true when the two projected ranges do not overlap
        /// </summary>
        /// <param name="center"></param>
        /// <param name="direction"></param>
        /// <param name="ptList1"></param>
        /// <param name="ptList2"></param>
        /// <returns></returns>
        private bool TestUnderlapLines(Point2d center, Vector2d direction, List<Point2d> ptList1,
            List<Point2d> ptList2)
        {
            direction.normalize();
            // A quarter turn changes the edge direction into its normal, which is the axis both
            // point sets are projected onto.
            direction = direction.rotateBy(Math.PI / 2);

            // cache 1
            double p1 = 0;
            double p2 = 0;
            bool foundFirstOne = false;
            foreach (Point2d point in ptList1)
            {
                Vector2d vector = point - center;
                double dotDoc = vector.dotProduct(direction);
                if (foundFirstOne == false)
                {
                    // The first projection seeds both ends of the range. An empty list leaves the
                    // range at [0,0].
                    p1 = p2 = dotDoc;
                    foundFirstOne = true;
                }
                else if (dotDoc < p1)
                {
                    p1 = dotDoc;
                }
                else if (dotDoc > p2)
                {
                    p2 = dotDoc;
                }
            }

            // compare 1
            double q1 = 0;
            double q2 = 0;
            foundFirstOne = false;
            foreach (Point2d point in ptList2)
            {
                Vector2d vector = point - center;
                double dotDoc = vector.dotProduct(direction);
                if (foundFirstOne == false)
                {
                    q1 = q2 = dotDoc;
                    foundFirstOne = true;
                }
                else if (dotDoc < q1)
                {
                    q1 = dotDoc;
                }
                else if (dotDoc > q2)
                {
                    q2 = dotDoc;
                }
            }

            // The comparisons are strict, so ranges that only touch, such as [0,1] and [1,3], are
            // not separated and count as overlap.
            if (p1 > q2 || q1 > p2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Underlap is returned as soon as the normal of any edge of either hull separates the two
        /// projected ranges. Overlap is returned only after no edge separates them, and Error means
        /// the native library is unavailable.
        /// </summary>
        public ConvexOverlapTestResult TestTwoPolygonsOverlap(List<Point2d> pointList1, List<Point2d> pointList2)
        {
            List<Point2d> linePointList1 = GetConvexLinesFromPoints(pointList1);
            List<Point2d> linePointList2 = GetConvexLinesFromPoints(pointList2);
            if (null == linePointList1 || null == linePointList2)
            {
                return ConvexOverlapTestResult.Error;
            }

            // There are Count()/2 edges because each edge uses two consecutive entries. The edge
            // midpoint serves as the origin of the projections.
            for (int i = 0; i < linePointList1.Count() / 2; i++)
            {
                Vector2d Line = linePointList1[i * 2] - linePointList1[i * 2 + 1];
                Point2d center = new Point2d((linePointList1[i * 2].x + linePointList1[i * 2 + 1].x) / 2, (linePointList1[i * 2].y + linePointList1[i * 2 + 1].y) / 2);
                if (TestUnderlapLines(center, Line, linePointList1, linePointList2))//it's a underlap
                {
                    return ConvexOverlapTestResult.Underlap;
                }
            }

            for (int i = 0; i < linePointList2.Count() / 2; i++)
            {
                Vector2d Line = linePointList2[i * 2] - linePointList2[i * 2 + 1];
                Point2d center = new Point2d((linePointList2[i * 2].x + linePointList2[i * 2 + 1].x) / 2, (linePointList2[i * 2].y + linePointList2[i * 2 + 1].y) / 2);
                if (TestUnderlapLines(center, Line, linePointList1, linePointList2))//it's a underlap
                {
                    return ConvexOverlapTestResult.Underlap;
                }
            }

            return ConvexOverlapTestResult.Overlap;
        }
    }

}
