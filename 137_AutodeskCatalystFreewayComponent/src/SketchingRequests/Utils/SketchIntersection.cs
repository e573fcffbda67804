using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using System.Collections.Generic;
namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils
{
    /// <summary>
    /// Holds one intersection found without CurveCurveInt3d; intPointTol and isTangential are never
    /// set here.
    /// </summary>
    class SketchIntersectionPointData
    {
        internal Point3d intPoint;
        internal double intPointTol;
        internal double param1;
        internal double param2;
        internal bool isTangential;

        /// <summary>
        /// Exchanges which curve each parameter belongs to, for use when the curve order is
        /// reversed.
        /// </summary>
        public void swapParams()
        {
            double tmpParam = param1;
            param1 = param2;
            param2 = tmpParam;
        }
    }

    /// <summary>
    /// <b>SketchIntersection</b>
    /// <p>
    /// Provides intersection capability similar to CurveCurceInt3d, but for types of
    /// sketch curves that CurveCurveInt3d cannot handle.
    /// 
    /// Using this utility requires a two-step process.  First construct the intersection with
    /// the parameters that define it and then intersect the curves.  After the curves are intersected,
    /// information about the intersections can be obtained via their access methods.
    /// </p>
    /// </summary>
    public class SketchIntersection
    {
        /// <summary>
        /// Pairs CurveCurveInt3d handles: line with line, circle or ellipse; circle with line or
        /// circle; ellipse with line. All else, including any NURBS, takes the other path.
        /// </summary>
        public SketchIntersection(Curve3d c1, Curve3d c2, Tol tol)
        {
            m_c1 = c1;
            m_c2 = c2;
            m_tol = tol;

            // Determine whether or not this intersection can be calculated using CurvCurveInt3d or not
            if (m_c1 is LinearEnt3d)
            {
                if (m_c2 is LinearEnt3d || m_c2 is CircArc3d || m_c2 is EllipArc3d)
                {
                    m_bAsmIntersection = false;
                }
                else
                {
                    m_bAsmIntersection = true;
                }
                // Each branch returns so only the type of the first curve decides the path.
                return;
            }

            if (m_c1 is CircArc3d)
            {
                if (m_c2 is LinearEnt3d || m_c2 is CircArc3d)
                {
                    m_bAsmIntersection = false;
                }
                else
                {
                    m_bAsmIntersection = true;
                }
                return;
            }

            if (m_c1 is EllipArc3d)
            {
                if (m_c2 is LinearEnt3d)
                {
                    m_bAsmIntersection = false;
                }
                else
                {
                    m_bAsmIntersection = true;
                }
                return;
            }

            // When the first curve matches none of these types the flag stays false and
            // CurveCurveInt3d is used.
            if (m_c1 is NurbCurve3d)
            {
                m_bAsmIntersection = true;
                return;
            }
        }

        /// <summary>
        /// Performs the intersection based on the two curves supplied in the constructor.
        /// </summary>
        /// <param name="checkBoundary">true if intersection should check boundary overlap before intersecting,
        /// false if all points should be intersected.</param>
        public void doIntersection(bool checkBoundary = true)
        {
            if (!m_bAsmIntersection)
            {
                // checkBoundary only affects this path; the other path ignores it.
                m_cci = new CurveCurveInt3d(m_c1, m_c2, m_tol, checkBoundary);
            }
            else
            {
                List<Point3d> points = new List<Point3d>();
                // Points come back without parameters, so each is projected onto both curves with
                // paramOf.
                FICurveUtil.IntersectCurves(m_c1, m_c2, points);

                // Calling doIntersection twice on this path appends a second copy of the points.
                for (int i = 0; i < points.Count; i++)
                {
                    SketchIntersectionPointData pointData = new SketchIntersectionPointData();
                    pointData.intPoint = points[i];
                    pointData.param1 = m_c1.paramOf(points[i]);
                    pointData.param2 = m_c2.paramOf(points[i]);

                    m_intData.Add(pointData);
                }
            }
        }

        /// <summary>
        /// Returns the number of intersection points found after intersecting two curves.
        /// </summary>
        /// <returns>Number of intersection points found after intersection</returns>
        public int numIntPoints()
        {
            if (!m_bAsmIntersection)
            {
                // The query methods must follow doIntersection, since m_cci is null before it on
                // this path.
                return m_cci.numIntPoints();
            }
            else
            {
                return m_intData.Count;
            }
        }

        /// <summary>
        /// Returns the intersection point corresponding to the index passed in
        /// </summary>
        /// <param name="index">Which intersection point to retrieve (based on numIntPoints()</param>
        public Point3d intPoint(int index)
        {
            if (!m_bAsmIntersection)
            {
                return m_cci.intPoint(index);
            }
            else
            {
                // Index must be below numIntPoints(), or the list throws.
                return m_intData[index].intPoint;
            }
        }

        /// <summary>
        /// Returns the parameter of the intersection point on the first curve specified in the constructor.
        /// </summary>
        /// <param name="intNum">The index corresponding to the intersected point to retrieve the parameter of.</param>
        public double intParam1(int intNum)
        {
            if (!m_bAsmIntersection)
            {
                return m_cci.intParam1(intNum);
            }
            else
            {
                return m_intData[intNum].param1;
            }
        }

        /// <summary>
        /// Returns the parameter of the intersection point on the second curve specified in the constructor.
        /// </summary>
        /// <param name="intNum">The index corresponding to the intersected point to retrieve the parameter of.</param>
        public double intParam2(int intNum)
        {
            if (!m_bAsmIntersection)
            {
                return m_cci.intParam2(intNum);
            }
            else
            {
                return m_intData[intNum].param2;
            }
        }

        private bool m_bAsmIntersection;

        private Curve3d m_c1;
        private Curve3d m_c2;
        private Tol m_tol;
        private CurveCurveInt3d m_cci;

        private List<SketchIntersectionPointData> m_intData = new List<SketchIntersectionPointData>();
    }
}
