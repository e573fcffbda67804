/*
 * Wraps a native constraint solve set for a sketch. Each constructor allocates and constructs the
 * native SolveSet, optionally copies a list of geometries to drag, and loads the sketch's points
 * and non-degenerate curves through Populate. ModifyDimension and RemoveDimension add, change or
 * remove dimensions, and m_dimensions pairs each SolverDimension with the id the solve set
 * returned. m_geometries is the geometry registry used for status, fix, reset and update calls.
 * Two static factories turn sketch geometric and dimensional constraints into SolverDimension
 * objects without touching any instance. Clean, Dispose or the finalizer frees the native solve
 * set, after which every public instance method does nothing or returns its default.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.FIDCM2Solver
{
    using System;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    public unsafe partial class DCM2Solver : IDisposable
    {
        /// <summary>
        /// Registry of the sketch geometries loaded into the solve set; callers treat a negative id
        /// from FindGeomId as not found.
        /// </summary>
        private SolverGeometries m_geometries;
        /// <summary>
        /// Pairs each SolverDimension with the id returned by the solve set's AddDimension; a
        /// negative result from FindDimensionId means the dimension is not yet recorded.
        /// </summary>
        private SolverDimensions m_dimensions;
        /// <summary>
        /// Private copy of the constructor's drag list, or null when none or an empty list was
        /// given; passed on to Autoconstrain and Drag.
        /// </summary>
        private List<SketchGeometry> m_geomsToDrag;
        /// <summary>
        /// Native solve set owned by this object; it is set to null once freed, and every public
        /// method checks that before doing work.
        /// </summary>
        private SolveSet* m_pSolveSet;

        #region Public Interfaces
        /// <summary>
        /// Builds the solver for a sketch and records which geometries a later Drag or
        /// Autoconstrain should move.
        /// </summary>
        public unsafe DCM2Solver(Sketch sketch, List<SketchGeometry> geomsToDrag)
        {
            // The block is allocated before construction so the finally below can release it if
            // Construct throws.
            SolveSet* solveSet = (SolveSet*)Module1.@new(216ul);
            bool constructed = false;
            try
            {
                // Construct's result becomes the owned pointer; constructed is set only after it
                // returns, so a throwing Construct leaves it false.
                m_pSolveSet = null != solveSet ? solveSet->Construct() : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    // Reached only on the exception path, so the allocated block is not leaked;
                    // the exception still propagates out of the constructor.
                    Module1.delete(solveSet);
                }
            }
            if (null != geomsToDrag && geomsToDrag.Count > 0)
            {
                // GetRange over the full count makes a shallow copy, so later changes to the
                // caller's list don't alter which geometries this solver drags.
                m_geomsToDrag = geomsToDrag.GetRange(0, geomsToDrag.Count);
            }
            else
            {
                // An empty list is stored as null, so downstream calls see the same value for
                // nothing to drag either way.
                m_geomsToDrag = null;
            }
            // Populate must run after the solve set exists, because it loads the sketch geometry
            // into it.
            Populate(sketch);
        }

        public unsafe DCM2Solver(Sketch sketch)
        {
            // Same allocate-then-construct sequence as the other constructor, but no drag
            // geometries are kept.
            SolveSet* solveSet = (SolveSet*)Module1.@new(216ul);
            bool constructed = false;
            try
            {
                m_pSolveSet = null != solveSet ? solveSet->Construct() : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(solveSet);
                }
            }
            m_geomsToDrag = null;
            Populate(sketch);
        }

        ~DCM2Solver()
        {
            // The finalizer path releases only the native memory, through Dispose(false).
            Dispose(false);
        }

        /// <summary>
        /// Frees the native solve set the same way as Cleanup and Clean; clearing the pointer
        /// afterwards makes a second call a no-op.
        /// </summary>
        private void CheckdisposeWithoutFinalizingPossible()
        {
            if (m_pSolveSet != null)
            {
                m_pSolveSet->Dispose();
                Module1.delete(m_pSolveSet);
            }
            m_pSolveSet = null;
        }

        /// <summary>
        /// Called by Dispose(false); it releases the native solve set and nulls the pointer, so the
        /// finalizer and an explicit Dispose can't free it twice.
        /// </summary>
        private void Cleanup()
        {
            if (m_pSolveSet != null)
            {
                m_pSolveSet->Dispose();
                Module1.delete(m_pSolveSet);
            }
            m_pSolveSet = null;
        }

        public void Autoconstrain(double snapTol, bool dragging)
        {
            // Autoconstraining is skipped when the sketch uses the new constraint system, and also
            // after the native solver has been freed.
            if (!Sketch.UseNewSketchConstraint && null != m_pSolveSet)
            {
                // Passes the stored drag list, which may be null, together with the default flags
                // from Module1.
                m_pSolveSet->Autoconstrain(m_geometries, m_geomsToDrag, snapTol, Module1.DefaultAutoconstrainFlags, dragging);
            }
        }

        /// <summary>
        /// Returns true only when the solve set accepts a new dimension, or rejects it while
        /// IgnoreOverConstrainedCheck is set; updating an existing dimension's value returns false.
        /// </summary>
        public bool ModifyDimension(SolverDimension solverDim)
        {
            if (null != m_pSolveSet)
            {
                // A non-negative id means the dimension was added earlier, so only its new value
                // is pushed to the solve set.
                var dim = m_dimensions.FindDimensionId(solverDim);
                if (-1 < dim)
                {
                    m_pSolveSet->ModifyDimension(dim, solverDim.Value);
                }
                else
                {
                    // Passes false as the last argument, unlike CheckAddDimension, which passes
                    // true; a result of -1 means the solve set rejected the dimension.
                    var retDimId = m_pSolveSet->AddDimension(solverDim, m_geometries, false);
                    if (-1 < retDimId)
                    {
                        // Only accepted dimensions are recorded, so a later ModifyDimension or
                        // RemoveDimension can find their ids.
                        m_dimensions.Add(solverDim, retDimId);
                        return true;
                    }
                    else if (solverDim.IgnoreOverConstrainedCheck)
                    {
                        // This is for the case of adding a non null dim automatically from a non-null geom constraint.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing for a dimension that was never recorded, or after the solver is freed.
        /// </summary>
        public void RemoveDimension(SolverDimension solverDim)
        {
            if (null != m_pSolveSet)
            {
                var dim = m_dimensions.FindDimensionId(solverDim);
                if (-1 < dim)
                {
                    m_pSolveSet->RemoveDimension(dim);
                    // Removing the entry right after the native removal keeps both in step; a
                    // second call finds no id and does nothing.
                    m_dimensions.Remove(solverDim);
                    // also remove datum eq line for angle dimension
                    if (solverDim.DatumGeometryId >= 0)
                    {
                        m_pSolveSet->RemoveGeometry(solverDim.DatumGeometryId);
                        // Resetting the id to -1 stops the same datum geometry from being removed
                        // a second time.
                        solverDim.DatumGeometryId = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the solve set to add the dimension with the last argument set to true and reports
        /// whether it returned an id other than -1; nothing is recorded in m_dimensions, and false
        /// is returned once the solver is freed.
        /// </summary>
        public bool CheckAddDimension(SolverDimension solverDim)
        {
            return null != m_pSolveSet && m_pSolveSet->AddDimension(solverDim, m_geometries, true) != -1;
        }

        public bool Drag(Vector3d translate, Point3d position, List<SketchGeometry> changed)
        {
            if (null != m_pSolveSet)
            {
                // Delegates to the overload that takes an explicit list, using the drag geometries
                // captured at construction, which are null if none were given.
                return Drag(m_geomsToDrag, translate, position, changed);
            }
            return false;
        }

        /// <summary>
        /// Returns default(g_node_status) when the solver is freed or the geometry is not in the
        /// registry, such as a degenerate curve skipped by Populate.
        /// </summary>
        public g_node_status CheckStatus(SketchGeometry c)
        {
            g_node_status retval = default(g_node_status);
            if (null != m_pSolveSet)
            {
                var geomId = m_geometries.FindGeomId(c);
                if (-1 < geomId)
                {
                    retval = m_pSolveSet->CheckStatus(geomId);
                }
            }
            return retval;
        }

        /// <summary>Holds the geometries in place while the sketch is solved (for a new dimension).</summary>
        public void Fix(List<SketchGeometry> fixedGeoms)
        {
            // Does nothing once the native solver has been freed.
            if (null != m_pSolveSet)
            {
                m_pSolveSet->Fix(m_geometries, fixedGeoms);
            }
        }

        public void Reset(List<SketchGeometry> changed)
        {
            if (null != m_pSolveSet)
            {
                // The caller's list is emptied first, so after the call it holds only what the
                // native Reset added.
                changed.Clear();
                m_pSolveSet->Reset(m_geometries, changed);
            }
        }

        public void UpdateSketch(List<SketchGeometry> changed)
        {
            if (null != m_pSolveSet)
            {
                // Unlike Reset, the changed list is not cleared before this call.
                m_pSolveSet->UpdateSketch(m_geometries, changed);
            }
        }

        /// <summary>
        /// Frees the native solver early; later calls on this instance become no-ops, and a later
        /// Dispose has nothing left to free.
        /// </summary>
        public void Clean()
        {
            if (null != m_pSolveSet)
            {
                m_pSolveSet->Dispose();
                Module1.delete(m_pSolveSet);
            }
            m_pSolveSet = null;
        }

        /// <summary>
        /// Create geom constraint solver dim from sketch geom constraints.
        /// </summary>
        /// <param name="skgc"> Sketch geometry constraint</param>
        /// <returns> Solver dimension</returns>
        public static SolverDimension CreateGeomConstraintSolverDim(SketchGeomConstraint skgc)
        {
            // Each case checks the geometry count before indexing and checks types with as-casts;
            // a type mismatch breaks out of the switch and ends in the final null.
            List<SketchGeometry> skGeoms = skgc.SketchGeoms;
            switch (skgc.ConstraintType)
            {
                // Coincident takes any two non-null geometries, with no type check.
                case SketchGeomConstraintType.Coincident:
                    {
                        if (2 > skGeoms.Count)
                            return null;

                        var skpoint1 = skGeoms[0];
                        var skpoint2 = skGeoms[1];
                        if (null != skpoint1 && null != skpoint2)
                        {
                            return new SolverCoincidentDimension(skpoint1, skpoint2);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Collinear:
                    {
                        if (2 > skGeoms.Count)
                            return null;

                        // Collinear requires both entries to be SketchLine.
                        var skline1 = skGeoms[0] as SketchLine;
                        var skline2 = skGeoms[1] as SketchLine;
                        if (null != skline1 && null != skline2)
                        {
                            return new SolverCollinearDimension(skline1, skline2);
                        }
                        break;
                    }
                // Either entry may be a circular or an elliptical arc, in any combination, and
                // both are then passed on as SketchCurve.
                case SketchGeomConstraintType.Cocentric:
                    {
                        if (2 > skGeoms.Count)
                            return null;

                        var circArc1 = skGeoms[0] as SketchCircArc;
                        var elliparc1 = skGeoms[0] as SketchEllipArc;
                        var circArc2 = skGeoms[1] as SketchCircArc;
                        var elliparc2 = skGeoms[1] as SketchEllipArc;
                        if ((null != circArc1 || null != elliparc1) && (null != circArc2 || null != elliparc2))
                        {
                            return new SolverCocentricDimension(skGeoms[0] as SketchCurve, skGeoms[1] as SketchCurve);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Coradial:
                    {
                        // Coradial constraints are not converted and end in the final null.
                        break;
                    }
                case SketchGeomConstraintType.Parallel:
                    {
                        //Only deal with 2 lines case
                        if (2 > skGeoms.Count)
                            return null;

                        var skline1 = skGeoms[0] as SketchLine;
                        var skline2 = skGeoms[1] as SketchLine;

                        if (null != skline1 && null != skline2)
                        {
                            return new SolverParallelDimension(skline1, skline2);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Perpendicular:
                    {
                        if (2 > skGeoms.Count)
                            return null;

                        // Perpendicular, like Tangent, Smooth and Equal, accepts any pair of
                        // SketchCurve entries.
                        var skcurve1 = skGeoms[0] as SketchCurve;
                        var skcurve2 = skGeoms[1] as SketchCurve;
                        if (null != skcurve1 && null != skcurve2)
                        {
                            return new SolverPerpendicularDimension(skcurve1, skcurve2);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Horizontal:
                    {
                        if (1 > skGeoms.Count)
                            return null;

                        var skline1 = skGeoms[0] as SketchLine;
                        if (null != skline1)
                        {
                            return new SolverHorizontalDimension(skline1);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Vertical:
                    {
                        if (1 > skGeoms.Count)
                            return null;

                        SketchLine skline1 = skGeoms[0] as SketchLine;
                        if (null != skline1)
                        {
                            return new SolverVerticalDimension(skline1);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Tangent:
                    {
                        if (2 > skGeoms.Count)
                            return null;

                        var skcurve1 = skGeoms[0] as SketchCurve;
                        var skcurve2 = skGeoms[1] as SketchCurve;
                        if (null != skcurve1 && null != skcurve2)
                        {
                            return new SolverTangentDimension(skcurve1, skcurve2);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Smooth:
                    {
                        if (2 > skGeoms.Count)
                            return null;

                        var skcurve1 = skGeoms[0] as SketchCurve;
                        var skcurve2 = skGeoms[1] as SketchCurve;
                        if (null != skcurve1 && null != skcurve2)
                        {
                            return new SolverSmoothDimension(skcurve1, skcurve2);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Symmetric:
                    {
                        // Symmetric needs three entries: two geometries of any type, then a line.
                        if (3 > skGeoms.Count)
                            return null;

                        var skgeom1 = skGeoms[0];
                        var skgeom2 = skGeoms[1];
                        var skline = skGeoms[2] as SketchLine;
                        if (null != skgeom1 && null != skgeom2 && null != skline)
                        {
                            return new SolverSymmetricDimension(skgeom1, skgeom2, skline);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Equal:
                    {
                        if (2 > skGeoms.Count)
                            return null;

                        var skcurve1 = skGeoms[0] as SketchCurve;
                        var skcurve2 = skGeoms[1] as SketchCurve;
                        if (null != skcurve1 && null != skcurve2)
                        {
                            return new SolverEqualDimension(skcurve1, skcurve2);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Midpoint:
                    {
                        if (2 > skGeoms.Count)
                            return null;

                        // The point must come first and the line second; the reverse order yields
                        // null.
                        var skpoint = skGeoms[0] as SketchPoint;
                        var skline = skGeoms[1] as SketchLine;
                        if (null != skpoint && null != skline)
                        {
                            return new SolverMidPointDimension(skpoint, skline);
                        }
                        break;
                    }
                case SketchGeomConstraintType.Polygon:
                    {
                        if (7 > skGeoms.Count) // must be at least 3 lines and 4 points,
                            return null;

                        // Entry 0 must be the center point; the remaining entries are split by
                        // type into end points and lines, and entries of any other type are
                        // ignored.
                        var centerePoint = skGeoms[0] as SketchPoint;
                        var endPoints = new List<SketchPoint>();
                        var lines = new List<SketchLine>();

                        for (int i = 1; i < skGeoms.Count; ++i)
                        {
                            var pt = skGeoms[i] as SketchPoint;
                            if (null != pt)
                            {
                                endPoints.Add(pt);
                            }
                            var line = skGeoms[i] as SketchLine;
                            if (null != line)
                            {
                                lines.Add(line);
                            }
                        }
                        // Example: a center, three points and three lines make 7 entries with
                        // counts of 3 and 3, so a polygon dimension is built; one extra point
                        // makes the counts 4 and 3, and null is returned.
                        if (null != centerePoint && endPoints.Count == lines.Count)
                        {
                            return new SolverPolygonDimension(centerePoint, endPoints, lines);
                        }
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Create sketch dimension solver dim from sketch dim constraints.
        /// </summary>
        /// <param name="skdc"> Sketch dimension constraint</param>
        /// <returns> Solver dimension</returns>
        public static SolverDimension CreateDimConstraintSolverDim(SketchDimConstraint skdc)
        {
            // The cases chain with goto case in the order Angular, Angle, Radius, Distance,
            // Distance8, Distance16, Perpendicular. Each case tries its own geometry pattern and
            // passes to the next case when it doesn't match, so a dimension type also accepts
            // every pattern further down the chain.
            switch (skdc.DimensionType)
            {
                case SketchDimConstraint.DimType.Angular:
                    {
                        var skellipArc = skdc.Geom1 as SketchEllipArc;
                        if (null != skellipArc)
                        {
                            // Angular and Angle differ only in the flag passed for an elliptical
                            // arc: true here, false in the Angle case.
                            return new SolverEllipArcDimension(skellipArc, skdc.Value, true);
                        }
                        goto case SketchDimConstraint.DimType.Angle;
                    }
                case SketchDimConstraint.DimType.Angle:
                    {
                        var skellipArc = skdc.Geom1 as SketchEllipArc;
                        if (null != skellipArc)
                        {
                            return new SolverEllipArcDimension(skellipArc, skdc.Value, false);
                        }
                        goto case SketchDimConstraint.DimType.Radius;
                    }
                case SketchDimConstraint.DimType.Radius:
                    {
                        SketchCircArc skcircArc = skdc.Geom1 as SketchCircArc;
                        if (null != skcircArc)
                        {
                            // Example: an Angular dimension on a circular arc fails the
                            // elliptical-arc test in Angular and Angle and ends here as a circle
                            // dimension built from skdc.Value.
                            return new SolverCircleDimension(skcircArc, skdc.Value);
                        }

                        goto case SketchDimConstraint.DimType.Distance;
                    }
                case SketchDimConstraint.DimType.Distance:
                    {
                        var skpoint1 = skdc.Geom1 as SketchPoint;
                        var skpoint2 = skdc.Geom2 as SketchPoint;
                        if (null != skpoint1 && null != skpoint2)
                        {
                            return new SolverPointPointDimension(skpoint1, skpoint2, skdc.Value);
                        }
                        goto case SketchDimConstraint.DimType.Distance8;
                    }
                case SketchDimConstraint.DimType.Distance8:
                    {
                        var skline1 = skdc.Geom1 as SketchLine;
                        var skline2 = skdc.Geom2 as SketchLine;
                        if (null != skline1 && null != skline2)
                        {
                            // Any dimension type that reaches this case with two lines becomes a
                            // line-line distance here.
                            return new SolverLineLineDimension(skline1, skline2, skdc.Value);
                        }
                        goto case SketchDimConstraint.DimType.Distance16;
                    }
                case SketchDimConstraint.DimType.Distance16:
                    {
                        var skpoint = skdc.Geom1 as SketchPoint;
                        var skline = skdc.Geom2 as SketchLine;
                        if (null != skpoint && null != skline)
                        {
                            return new SolverPointLineDimension(skpoint, skline, skdc.Value);
                        }
                        goto case SketchDimConstraint.DimType.Perpendicular;
                    }
                case SketchDimConstraint.DimType.Perpendicular:
                    {
                        var skline1 = skdc.Geom1 as SketchLine;
                        var skline2 = skdc.Geom2 as SketchLine;
                        if (null != skline1 && null != skline2)
                        {
                            // Entered directly, two lines give an angular dimension. Entered
                            // through goto, two lines were already taken by Distance8, so
                            // unmatched input reaches the final null.
                            return new SolverAngularDimension(skline1, skline2, skdc.Value);
                        }
                        break;
                    }
            }
            return null;
        }
        #endregion

        #region Private Implementation

        /// <summary>
        /// Loads every point, then every non-degenerate curve, into a new registry, hands it to the
        /// solve set and starts an empty dimension registry; with a null sketch nothing is created.
        /// </summary>
        private void Populate(Sketch sketch)
        {
            if (null != sketch)
            {
                // The capacity also counts degenerate curves, so it can exceed the number of
                // geometries actually added.
                int geomCount = sketch.Points.Count + sketch.Curves.Count;
                m_geometries = new SolverGeometries(geomCount);
                foreach (var point in sketch.Points)
                {
                    m_geometries.Add(point);
                }
                foreach (var curve in sketch.Curves)
                {
                    if (!curve.Degenerate)
                    {
                        // While loading, sketch might degenerate one.

                        m_geometries.Add(curve);
                    }
                }
                // The registry is complete before the solve set is populated from it.
                m_pSolveSet->Populate(m_geometries);
                // Dimensions always start empty and are added later through ModifyDimension.
                m_dimensions = new SolverDimensions();
            }
        }
        #endregion

        /// <summary>
        /// Both branches release the native solve set the same way, because it is unmanaged memory
        /// that the finalizer must also free; MarshalAs makes the bool a one-byte value.
        /// </summary>
        protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing == false)
            {
                Cleanup();
            }
            else
            {
                if (m_pSolveSet != null)
                {
                    m_pSolveSet->Dispose();
                    Module1.delete(m_pSolveSet);
                }
                // Nulling the pointer makes repeated Dispose calls harmless.
                m_pSolveSet = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);

            // The native memory is already freed, so the finalizer no longer needs to run.
            GC.SuppressFinalize(this);
        }
    }
}
