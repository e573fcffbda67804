/*
 * Holds the values and entity references that describe sketch dimensions and geometric constraints
 * for the solver, plus a list that maps each of them to an integer id. SolverDimension stores a
 * numeric value, a datum geometry id and a flag for skipping the over-constrained check. Each
 * subclass adds the sketch entities it relates and passes its measured amount, or 0.0 for pure
 * constraints, to the base value. SolverDimensions keys a dictionary by dimension object and
 * stores caller-chosen ids. Its Add accepts only non-null dimensions not already present, and
 * FindDimensionId returns -1 for anything it does not hold.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.FIDCM2Solver
{
    /// <summary>
    /// Base of every dimension and constraint type here. Value and DatumGeometryId stay settable
    /// after construction, while the entity references in the subclasses are fixed, except
    /// OffsetLine's datum.
    /// </summary>
    public class SolverDimension
    {
        public SolverDimension(double val)
        {
            m_value = val;
            // -1 marks "no datum geometry". It matches the invalid id that SolverGeometries and
            // SolverDimensions return, and geometry ids from SolverGeometries start at 1, so it
            // cannot collide with a real one.
            m_datumGeomId = -1;
        }

        public double Value
        {
            get { return m_value; }
            set {m_value = value;}
        }

        public int DatumGeometryId
        {
            get { return m_datumGeomId; }
            set { m_datumGeomId = value; }
        }

        public bool IgnoreOverConstrainedCheck
        {
            // MarshalAs U1 makes interop marshal this bool as a single byte rather than the
            // default four-byte Win32 BOOL. The same attribute on the other bool members and
            // parameters below serves the same purpose.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_ignoreOverConstrainedCheck; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_ignoreOverConstrainedCheck = value; }
        }

        #region Data Members

        private double          m_value; 
        private int 			m_datumGeomId;
        /// <summary>
        /// Defaults to false, so the over-constrained check applies unless a caller sets the flag.
        /// </summary>
        private bool            m_ignoreOverConstrainedCheck;

        #endregion
    }

    /// <summary>
    /// Class to represent a ellipse and ellipse arc radius dimension in the FIDCM2Solver
    /// </summary>
    public class SolverEllipArcDimension : SolverDimension
    {
        /// <summary>
        /// The radius becomes the base Value. The isMajor flag is stored as given and is only
        /// readable afterwards, so the ellipse and the flag are fixed for the object's lifetime.
        /// </summary>
        public SolverEllipArcDimension(SketchEllipArc ellipArc, double radius, [MarshalAs(UnmanagedType.U1)]bool isMajor)
            : base(radius)
        {
            m_ellipArc = ellipArc;
            m_isMajor = isMajor;            
        }

        public SketchEllipArc EllipArc
        {
            get { return m_ellipArc; }
        }

        public bool IsMajor
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_isMajor; }
        }

        #region Data Members

        private SketchEllipArc m_ellipArc;
        private bool           m_isMajor;

        #endregion
    }

    /// <summary>
    /// Class to represent a circle and arc radius dimension in the FIDCM2Solver
    /// </summary>
    public class SolverCircleDimension : SolverDimension
    {
        /// <summary>
        /// The radius becomes the base Value. The circle or arc reference is stored as passed, with
        /// no null check.
        /// </summary>
        public SolverCircleDimension(SketchCircArc circle, double radius)
            : base(radius)
        {
            m_circle = circle;
        }

        public SketchCircArc Circle
        {
            get { return m_circle; }
        }

        #region Data Members

        private SketchCircArc m_circle;

        #endregion
    }

    /// <summary>
    /// Class to represent the line to line distance dimension in the FIDCM2Solver
    /// </summary>
    public class SolverLineLineDimension : SolverDimension
    {
        /// <summary>
        /// The distance becomes the base Value. Line1 and Line2 keep the order they were given in.
        /// </summary>
        public SolverLineLineDimension(SketchLine line1, SketchLine line2, double distance)
            : base(distance)
        {
            m_line1 = line1;
            m_line2 = line2;
        }

        public SketchLine Line1
        {
            get { return m_line1; }
        }

        public SketchLine Line2
        {
            get { return m_line2; }
        }

        #region Data Members

        private SketchLine m_line1;
        private SketchLine m_line2;

        #endregion
    }

    /// <summary>
    /// Class to represent the point to line distance dimension in the FIDCM2Solver
    /// </summary>
    public class SolverPointLineDimension : SolverDimension
    {
        /// <summary>
        /// Unlike the line-line form, this pairs one point with one line, and the distance is kept
        /// in the base Value.
        /// </summary>
        public SolverPointLineDimension(SketchPoint point, SketchLine line, double distance)
            : base(distance)
        {
            m_point = point;
            m_line = line;
        }

        public SketchPoint Point
        {
            get { return m_point; }
        }

        public SketchLine Line
        {
            get { return m_line; }
        }

        #region Data Members

        private SketchPoint m_point;
        private SketchLine  m_line;

        #endregion
    }

    /// <summary>
    /// Class to represent the angular dimension in the FIDCM2Solver
    /// </summary>
    public class SolverAngularDimension : SolverDimension
    {
        /// <summary>
        /// The angle goes into the same Value field as the distances. No unit conversion or range
        /// check is applied here.
        /// </summary>
        public SolverAngularDimension(SketchLine line1, SketchLine line2, double angle)
            : base(angle)
        {
            m_line1 = line1;
            m_line2 = line2;
        }

        public SketchLine Line1
        {
            get { return m_line1; }
        }

        public SketchLine Line2
        {
            get { return m_line2; }
        }

        #region Data Members

        private SketchLine m_line1;
        private SketchLine m_line2;

        #endregion
    }

    /// <summary>
    /// Class to represent the point to point distance dimension in the FIDCM2Solver
    /// </summary>
    public class SolverPointPointDimension : SolverDimension
    {
        public SolverPointPointDimension(SketchPoint point1, SketchPoint point2, double distance)
            : base(distance)
        {
            m_point1 = point1;
            m_point2 = point2;
        }

        public SketchPoint Point1
        {
            get { return m_point1; }
        }

        public SketchPoint Point2
        {
            get { return m_point2; }
        }

        #region Data Members

        private SketchPoint m_point1;
        private SketchPoint m_point2;

        #endregion
    }

    /// <summary>
    /// Class to represent the offset distance dimension in the FIDCM2Solver
    /// </summary>
    public class SolverOffsetLineDimension : SolverDimension
    {
        /// <summary>
        /// The offset side is a sketch entity, but the datum is a plain Line3d rather than
        /// SketchGeometry, so it does not receive an id from SolverGeometries.
        /// </summary>
        public SolverOffsetLineDimension(SketchLine offsetLine, Line3d datumLine, double distance)
            : base(distance)
        {
            m_line = offsetLine;
            m_datum = datumLine;

        }

        public SketchLine OffsetLine
        {
            get { return m_line; }
        }

        public Line3d DatumLine
        {
            get { return m_datum; }
            // This is the only settable entity reference among the subclasses, so the datum line
            // can be replaced after construction without rebuilding the dimension.
            set { m_datum = value; }
        }

        #region Data Members

        private SketchLine m_line;
        private Line3d     m_datum;

        #endregion
    }

    /// <summary>
    /// Class to represent the line to line parallel constraint in the FIDCM2Solver
    /// </summary>
    public class SolverParallelDimension : SolverDimension
    {
        /// <summary>
        /// Pure constraints carry no measured amount, so 0.0 is passed as the value. The same holds
        /// for every constraint class below.
        /// </summary>
        public SolverParallelDimension(SketchLine line1, SketchLine line2)
            : base(0.0)
        {
            m_line1 = line1;
            m_line2 = line2;
        }

        public SketchLine Line1
        {
            get { return m_line1; }
        }

        public SketchLine Line2
        {
            get { return m_line2; }
        }

        #region Data Members

        private SketchLine m_line1;

        private SketchLine m_line2;

        #endregion
    }

    /// <summary>
    /// Class to represent the line to line collinear constraint in the FIDCM2Solver
    /// </summary>
    public class SolverCollinearDimension : SolverDimension
    {
        public SolverCollinearDimension(SketchLine line1, SketchLine line2)
            : base(0.0)
        {
            m_line1 = line1;
            m_line2 = line2;
        }

        public SketchLine Line1
        {
            get { return m_line1; }
        }

        public SketchLine Line2
        {
            get { return m_line2; }
        }

        #region Data Members

        private SketchLine m_line1;

        private SketchLine m_line2;

        #endregion
    }

    /// <summary>
    /// Class to represent the perpendicular constraint in the FIDCM2Solver
    /// </summary>
    public class SolverPerpendicularDimension : SolverDimension
    {
        /// <summary>
        /// Unlike parallel and collinear, which require lines, this constraint and the cocentric,
        /// tangent, equal and smooth ones accept any SketchCurve pair.
        /// </summary>
        public SolverPerpendicularDimension(SketchCurve curve1, SketchCurve curve2)
            : base(0.0)
        {
            m_curve1 = curve1;
            m_curve2 = curve2;
        }

        public SketchCurve Curve1
        {
            get { return m_curve1; }
        }

        public SketchCurve Curve2
        {
            get { return m_curve2; }
        }

        #region Data Members

        private SketchCurve m_curve1;

        private SketchCurve m_curve2;

        #endregion
    }

    /// <summary>
    /// Class to represent the cocentric constraint in the FIDCM2Solver
    /// </summary>
    public class SolverCocentricDimension : SolverDimension
    {
        public SolverCocentricDimension(SketchCurve curve1, SketchCurve curve2)
            : base(0.0)
        {
            m_curve1 = curve1;
            m_curve2 = curve2;
        }

        public SketchCurve Curve1
        {
            get { return m_curve1; }
        }

        public SketchCurve Curve2
        {
            get { return m_curve2; }
        }

        #region Data Members

        private SketchCurve m_curve1;

        private SketchCurve m_curve2;

        #endregion
    }

    /// <summary>
    /// Class to represent the horizontal constraint in the FIDCM2Solver
    /// </summary>
    public class SolverHorizontalDimension : SolverDimension
    {
        /// <summary>
        /// Horizontal and vertical constraints each reference a single line, and their value stays
        /// at 0.0.
        /// </summary>
        public SolverHorizontalDimension(SketchLine line)
            : base(0.0)
        {
            m_line = line;
        }

        public SketchLine Line
        {
            get { return m_line; }
        }

        #region Data Members

        private SketchLine m_line;

        #endregion
    }

    /// <summary>
    /// Class to represent the vertical constraint in the FIDCM2Solver
    /// </summary>
    public class SolverVerticalDimension : SolverDimension
    {
        public SolverVerticalDimension(SketchLine line)
            : base(0.0)
        {
            m_line = line;
        }

        public SketchLine Line
        {
            get { return m_line; }
        }

        #region Data Members

        private SketchLine m_line;

        #endregion
    }

    /// <summary>
    /// Class to represent the tangent constraint in the FIDCM2Solver
    /// </summary>
    public class SolverTangentDimension : SolverDimension
    {
        public SolverTangentDimension(SketchCurve curve1, SketchCurve curve2)
            : base(0.0)
        {
            m_curve1 = curve1;
            m_curve2 = curve2;
        }

        public SketchCurve Curve1
        {
            get { return m_curve1; }
        }

        public SketchCurve Curve2
        {
            get { return m_curve2; }
        }

        #region Data Members

        private SketchCurve m_curve1;

        private SketchCurve m_curve2;

        #endregion
    }

    /// <summary>
    /// Class to represent the symmetric constraint in the FIDCM2Solver
    /// </summary>
    public class SolverSymmetricDimension : SolverDimension
    {
        /// <summary>
        /// Geom1 and Geom2 may be any sketch geometry, while the third reference must be a
        /// SketchLine. All three are kept in the order given.
        /// </summary>
        public SolverSymmetricDimension(SketchGeometry geom1, SketchGeometry geom2, SketchLine line)
            : base(0.0)
        {
            m_geom1 = geom1;
            m_geom2 = geom2;
            m_line = line;
        }

        public SketchGeometry Geom1
        {
            get { return m_geom1; }
        }

        public SketchGeometry Geom2
        {
            get { return m_geom2; }
        }

        public SketchLine Line
        {
            get { return m_line; }
        }
        #region Data Members

        private SketchGeometry m_geom1;

        private SketchGeometry m_geom2;

        private SketchLine m_line;

        #endregion
    }

    /// <summary>
    /// Class to represent the coincident constraint in the FIDCM2Solver
    /// </summary>
    public class SolverCoincidentDimension : SolverDimension
    {
        public SolverCoincidentDimension(SketchGeometry geom1, SketchGeometry geom2)
            : base(0.0)
        {
            m_geom1 = geom1;
            m_geom2 = geom2;
        }

        public SketchGeometry Geom1
        {
            get { return m_geom1; }
        }

        public SketchGeometry Geom2
        {
            get { return m_geom2; }
        }

        #region Data Members

        private SketchGeometry m_geom1;

        private SketchGeometry m_geom2;

        #endregion
    }

    /// <summary>
    /// Class to represent the midpoint constraint in the FIDCM2Solver
    /// </summary>
    public class SolverMidPointDimension : SolverDimension
    {
        /// <summary>
        /// The fields keep generic names, but the properties expose them as Point for geom1 and
        /// Line for geom2.
        /// </summary>
        public SolverMidPointDimension(SketchPoint geom1, SketchLine geom2)
            : base(0.0)
        {
            m_geom1 = geom1;
            m_geom2 = geom2;
        }

        public SketchPoint Point
        {
            get { return m_geom1; }
        }

        public SketchLine Line
        {
            get { return m_geom2; }
        }
        #region Data Members

        private SketchPoint m_geom1;

        private SketchLine m_geom2;

        #endregion
    }

    /// <summary>
    /// Class to represent the equal constraint in the FIDCM2Solver
    /// </summary>
    public class SolverEqualDimension : SolverDimension
    {
        public SolverEqualDimension(SketchCurve curve1, SketchCurve curve2)
            : base(0.0)
        {
            m_curve1 = curve1;
            m_curve2 = curve2;
        }

        public SketchCurve Curve1
        {
            get { return m_curve1; }
        }

        public SketchCurve Curve2
        {
            get { return m_curve2; }
        }

        #region Data Members

        private SketchCurve m_curve1;

        private SketchCurve m_curve2;

        #endregion
    }

    /// <summary>
    /// Class to represent the smooth constraint in the FIDCM2Solver
    /// </summary>
    public class SolverSmoothDimension : SolverDimension
    {
        public SolverSmoothDimension(SketchCurve curve1, SketchCurve curve2)
            : base(0.0)
        {
            m_curve1 = curve1;
            m_curve2 = curve2;
        }

        public SketchCurve Curve1
        {
            get { return m_curve1; }
        }

        public SketchCurve Curve2
        {
            get { return m_curve2; }
        }

        #region Data Members

        private SketchCurve m_curve1;

        private SketchCurve m_curve2;

        #endregion
    }

    /// <summary>
    /// Class to represent the polygon
    /// </summary>
    public class SolverPolygonDimension : SolverDimension
    {
        /// <summary>
        /// The lists are stored by reference, not copied, so later changes the caller makes to them
        /// show through Points and Lines. Null lists are accepted as-is.
        /// </summary>
        public SolverPolygonDimension(SketchPoint center, List<SketchPoint> points, List<SketchLine> lines)
            : base(0.0)
        {
            m_center = center;
            m_points = points;
            m_lines = lines;
        }

        public SketchPoint Center
        {
            get { return m_center; }
        }

        public List<SketchPoint> Points
        {
            get { return m_points; }
        }

        public List<SketchLine> Lines
        {
            get { return m_lines; }
        }

        #region Data Members

        private SketchPoint        m_center;
        private List<SketchPoint>  m_points;
        private List<SketchLine>   m_lines;

        #endregion
    }

    /// <summary>
    /// Class to represent the dimension list in the FIDCM2Solver
    /// </summary>
    public class SolverDimensions : IEnumerable
    {
        private const int kInvalidId = -1;

        public SolverDimensions()
        {
            // The capacity of 5 is only an initial sizing hint; the dictionary grows as dimensions
            // are added.
            m_dimensions = new Dictionary<SolverDimension, int>(5);
        }

        /// <summary>
        /// Each item is a KeyValuePair of dimension and id, boxed as object. Dictionary does not
        /// define the order of the items.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            return m_dimensions.GetEnumerator();
        }

        public int Count
        {
            get { return m_dimensions.Count; }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Add(SolverDimension dimension, int dimId)
        {
            if ((null != dimension) && !m_dimensions.ContainsKey(dimension))
            {
                m_dimensions.Add(dimension, dimId);
                return true;
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Contains(SolverDimension dimension)
        {
            // Because no class here overrides Equals or GetHashCode, lookup is by object
            // reference: a separate but identical dimension is not found. A null argument makes
            // Dictionary throw ArgumentNullException.
            return m_dimensions.ContainsKey(dimension);
        }

        public void Remove(SolverDimension dimension)
        {
            // A dimension not in the list is ignored, while null throws from ContainsKey.
            if(m_dimensions.ContainsKey(dimension))
            {
                m_dimensions.Remove(dimension);
            }
        }

        public int FindDimensionId(SolverDimension dimension)
        {
            int dimId = kInvalidId;
            // A miss returns -1. A dimension that was added with id -1 therefore gives the same
            // result as one that is absent.
            return m_dimensions.TryGetValue(dimension, out dimId) ? dimId : kInvalidId;
        }

        private Dictionary<SolverDimension, int> m_dimensions;
    }
}
