using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FISketchUtil;
using Autodesk.Catalyst.Freeway.Components.FIDCM2Solver;
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils
{
    /// <summary>
    /// Class to support some geometry related constraint actions
    /// </summary>
    public class ConstraintUtil
    {
        /// <summary>
        /// Create a SketchGeomConstraint.
        /// </summary>
        /// <param name="contraintType">the SketchGeomConstraintType type of the SketchGeomConstraint.</param>
        /// <param name="SkGeoms">a collection of all SketchGeometry used by this constraint</param>
        /// <param name="sketch">the Sketch owner for the SketchGeomConstraint.</param>
        /// <param name="ignoreOverConstrainedCheck">Bypass the checking if over constrains occurs when adding this kind of constraint</param>
        /// <returns>the SketchGeomConstraint</returns>
        public static SketchGeomConstraint CreateGeomConstraint(SketchGeomConstraintType contraintType,
                                                                List<SketchGeometry> SkGeoms,
                                                                Sketch sketch,
                                                                bool ignoreOverConstrainedCheck = false)
        {
            // Only point-on-curve, the two-geometry relations, horizontal, vertical and equalize
            // build a constraint; every other type falls through and the method returns null
            // without touching the sketch.
            SketchGeomConstraint constraint = null;
            switch (contraintType)
            {
                case SketchGeomConstraintType.ePointOnCurve:
                    // Point-on-curve needs at least a point and a curve, so fewer than two
                    // geometries yields null.
                    if (SkGeoms == null || 2 > SkGeoms.Count) return null;

                    // Any spline among the geometries rejects the whole request with null, even
                    // when the other geometries would qualify.
                    foreach (SketchGeometry geo in SkGeoms)
                    {
                        if (geo is SketchSpline)
                        {
                            return null;
                        }
                    }

                    constraint = new SketchGeomConstraint(sketch, contraintType, SkGeoms);
                    break;
                case SketchGeomConstraintType.eEqual:
                case SketchGeomConstraintType.eParallel:
                case SketchGeomConstraintType.ePerpendicular:
                case SketchGeomConstraintType.eColinear:
                case SketchGeomConstraintType.eTangentCurveToCurve:
                case SketchGeomConstraintType.eTangentTwoLinesTangent:
                case SketchGeomConstraintType.eCoincidentWithParent:
                    // These relations each link two geometries, so an empty, null or one-item list
                    // yields null instead of a half-built constraint.
                    if (SkGeoms == null || 2 > SkGeoms.Count) return null;

                    constraint = new SketchGeomConstraint(sketch, contraintType, SkGeoms);
                    break;
                case SketchGeomConstraintType.eHorizontal:
                case SketchGeomConstraintType.eVertical:
                    // Horizontal and vertical accept a single geometry, so only a null or empty
                    // list is rejected.
                    if (SkGeoms == null || 1 > SkGeoms.Count) return null;
                    constraint = new SketchGeomConstraint(sketch, contraintType, SkGeoms);
                    break;
                case SketchGeomConstraintType.eEqualize:
                    // Equalize needs at least two geometries; fewer give null.
                    if (SkGeoms == null || 2 > SkGeoms.Count) return null;

                    constraint = new SketchGeomConstraint(sketch, contraintType, SkGeoms);
                    break;
                case SketchGeomConstraintType.eFullyConstrainted:
                    break;
                case SketchGeomConstraintType.eDeleteWhenOverconstrained:
                    break;
                case SketchGeomConstraintType.eTangentLineCurveTangent:
                    break;
                case SketchGeomConstraintType.eNone:
                    break;
            }

            if (null == constraint)
            {
                return null;
            }

            // Set before the constraint joins the sketch list, so the flag is already in place
            // when the sketch next reads it.
            constraint.IgnoreOverConstrainedCheck = ignoreOverConstrainedCheck;

            // Add it to the sketch Geom constraint list
            if (!sketch.GeomConstraints.Contains(constraint))
            {
                // The Contains check keeps the sketch list free of duplicates when the same
                // constraint object is created twice.
                sketch.GeomConstraints.Add(constraint);
            }

            return constraint;
        }

        /// <summary>
        /// UpdateSketchContstraints Update sketch constraints when sketch is restored from history(usually after Undo).
        /// </summary>
        /// <param name="sketch"></param>
        public static void UpdateSketchConstraints(Sketch sketch)
        {
            // create updated solver.
            DCM2Solver solver = new DCM2Solver(sketch);
            // A freshly constructed object is never null, so this branch always runs.
            if (solver != null)
            {
                // geometry constraint
                foreach (SketchGeomConstraint constraint in sketch.ValidGeomConstraints)
                {
                    // Geometric constraints are pushed to the solver before dimensional ones; a
                    // null solver dimension means the constraint has no solver form and is
                    // skipped.
                    SolverDimension dim = DCM2Solver.CreateGeomConstraintSolverDim(constraint);
                    if (dim != null)
                    {
                        solver.ModifyDimension(dim);
                    }
                }

                // dimension constraint
                foreach (SketchDimConstraint constraint in sketch.ValidDimConstraints)
                {
                    SolverDimension dim = DCM2Solver.CreateDimConstraintSolverDim(constraint);
                    if (dim != null)
                    {
                        solver.ModifyDimension(dim);
                    }
                }
            }
        }

        /// <summary>
        /// Method to add coincident constraint between sketch curve and an existing sketchpoint.
        ///
        /// Should be called before the points were added to sketch and solved.
        ///
        /// Otherwise DCM will complain for having multiple conicident points.
        /// 
        /// Though curve should be updated in its OnEvaluation, constraint is not checked.
        /// That's why we need to append coincident constraint here.
        /// </summary>
        /// <param name="inference"></param>
        /// <param name="replacePoint"></param>
        /// <returns></returns>
        public static SketchGeomConstraint AddCoincidentConstraint(TrimExtendInference inference, SketchPoint replacePoint)
        {
            // With the new constraint system off, nothing is added and callers get null.
            if (!Sketch.UseNewSketchConstraint) return null;

            SketchCurve curveToTrim = null;
            // Every candidate is tested and the last curve passing through the point wins, so with
            // several matches the order of CompareSKCurves decides.
            foreach (SketchCurve curve in inference.CompareSKCurves)
            {
                // this is a new point, make sure the the target curve actually passes through point
                if (curve.Curve3d.isOn(replacePoint.Position, Tol.defaultTol))
                {
                    curveToTrim = curve; 
                }
            }
            if (curveToTrim != null)
            {
                List<SketchGeometry> sketchGeoms = new List<SketchGeometry>();
                // Point first, then curve; the point-on-curve constraint is built from this order.
                sketchGeoms.Add(replacePoint);
                sketchGeoms.Add(curveToTrim);
                
                // The sketch's constraint state is refreshed before the new constraint is appended
                // to it.
                curveToTrim.Sketch.UpdateGeomConstraint();
                return CreateGeomConstraint(SketchGeomConstraintType.ePointOnCurve, sketchGeoms, curveToTrim.Sketch);
            }
            return null;
        }

        /// <summary>
        /// Method to remove constraints attaching to one point which is going to be removed.
        /// </summary>
        /// <param name="pointToRemove"></param>
        /// <returns></returns>
        public static void RemoveConstraints(SketchPoint pointToRemove, List<SketchGeomConstraint> constraints)
        {
            // The caller's list receives every removed constraint, so it can be kept for undo;
            // with the new constraint system off it stays untouched.
            if (!Sketch.UseNewSketchConstraint) return;

            if (pointToRemove != null)
            {
                Sketch sketch = pointToRemove.Sketch;
                if (sketch != null)
                {
                    foreach (SketchGeomConstraint skCon in sketch.GeomConstraints)
                    {
                        if (skCon.SketchGeoms.Contains(pointToRemove))
                        {
                            // No duplicate check here, so a list that already holds a matching
                            // constraint ends up with it twice.
                            constraints.Add(skCon);
                        }
                    }

                    // Removal happens in a second pass because the sketch list cannot change while
                    // it is being enumerated.
                    foreach (SketchGeomConstraint skCon in constraints)
                    {
                        sketch.GeomConstraints.Remove(skCon);
                    }
                    // Refresh once after all removals rather than once per constraint.
                    sketch.UpdateGeomConstraint();
                }
            }
        }

        /// <summary>
        /// Removes constraints on the curve and on the points that go with it, adding each to the
        /// caller's list once.
        /// </summary>
        public static void RemoveConstraints(SketchCurve curveToRemove, List<SketchGeomConstraint> constraints)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            if (curveToRemove != null)
            {
                Sketch sketch = curveToRemove.Sketch;
                if (sketch != null)
                {
                    // collect the curve
                    List<SketchCurve> curvesToRemove = new List<SketchCurve>(1);
                    curvesToRemove.Add(curveToRemove);

                    // collect points to delete
                    // this code basically taken from SketchCurve.GetPointsToDelete()
                    List<SketchPoint> ptsToRemove = new List<SketchPoint>();
                    SketchPoints nominees = curveToRemove.DeleteNominees;
                    // Only nominees that are purgeable once this curve is gone are collected, so
                    // points still used by other curves keep their constraints.
                    foreach (SketchPoint point in nominees)
                    {
                        if (!ptsToRemove.Contains(point) && point.IsPurgeable(curvesToRemove))
                        {
                            ptsToRemove.Add(point);
                        }
                    }

                    foreach (SketchGeomConstraint skCon in sketch.GeomConstraints)
                    {
                        if (skCon.SketchGeoms.Contains(curveToRemove))
                        {
                            if (!constraints.Contains(skCon))
                            {
                                constraints.Add(skCon);
                            }
                            // A constraint already matched through the curve needs no point check.
                            continue;
                        }

                        foreach (SketchPoint pt in ptsToRemove)
                        {
                            if (skCon.SketchGeoms.Contains(pt) && !constraints.Contains(skCon))
                            {
                                constraints.Add(skCon);
                            }
                        }
                    }

                    // remove all constraints
                    foreach (SketchGeomConstraint skCon in constraints)
                    {
                        sketch.GeomConstraints.Remove(skCon);
                    }

                    sketch.UpdateGeomConstraint();
                }
            }
        }

        /// <summary>
        /// Trim variant: point-on-curve and coincident-with-parent constraints on the old curve are
        /// dropped into removedConstraints, all others are retargeted to the replacement and listed
        /// in replacedConstraints.
        /// </summary>
        public static void ReplaceConstraints(SketchCurve curveToTrim, SketchCurve replacementCurve, List<SketchGeomConstraint> removedConstraints, List<SketchGeomConstraint> replacedConstraints)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            if (curveToTrim != null && replacementCurve != null)
            {
                Sketch sketch = curveToTrim.Sketch;
                // Both curves must share one sketch; otherwise no constraint changes, though the
                // sketch is still refreshed.
                if (sketch != null && replacementCurve.Sketch == sketch)
                {
                    // we need to yet another of inspect the entire constraint list here
                    // collect related constraints into a list because we cannot modify an object while looping it (cause an exception)
                    List<SketchGeomConstraint> constraints = new List<SketchGeomConstraint>();
                    foreach (SketchGeomConstraint skCon in sketch.GeomConstraints)
                    {
                        if (skCon.SketchGeoms.Contains(curveToTrim))
                        {
                            constraints.Add(skCon);
                        }
                    }

                    foreach (SketchGeomConstraint skCon in constraints)
                    {
                        // if the constrained curve is part of constraint which should be removed (common end point or intersection point constraint), remove the constraint
                        if (skCon.ConstraintType == SketchGeomConstraintType.ePointOnCurve || skCon.ConstraintType == SketchGeomConstraintType.eCoincidentWithParent)
                        {
                            // These types tie to a specific end or intersection point that the
                            // trim invalidates, so they cannot simply move to the new curve.
                            sketch.GeomConstraints.Remove(skCon);
                            removedConstraints.Add(skCon);
                        }
                        else // for other constraint, replace old curve with the new curve
                        {
                            // The replacement is appended at the end, so the geometry order within
                            // the constraint can change.
                            skCon.SketchGeoms.Remove(curveToTrim);
                            skCon.SketchGeoms.Add(replacementCurve);
                            replacedConstraints.Add(skCon);
                        }
                    }
                }
                if (sketch != null)
                    sketch.UpdateGeomConstraint();
            }
        }

        /// <summary>
        /// Extend variant: every constraint on the old curve is retargeted, none removed.
        /// </summary>
        public static void ReplaceConstraints(SketchCurve curveToExtend, SketchCurve replacementCurve, List<SketchGeomConstraint> replacedConstraints)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            if (curveToExtend != null && replacementCurve != null)
            {
                Sketch sketch = curveToExtend.Sketch;
                if (sketch != null && replacementCurve.Sketch == sketch)
                {
                    // we need to yet another of inspect the entire constraint list here
                    // collect related constraints into a list because we cannot modify an object while looping it (cause an exception)
                    foreach (SketchGeomConstraint skCon in sketch.GeomConstraints)
                    {
                        if (skCon.SketchGeoms.Contains(curveToExtend))
                        {
                            replacedConstraints.Add(skCon);
                        }
                    }

                    // This loop walks the caller's whole list, so entries already in it before the
                    // call are retargeted too.
                    foreach (SketchGeomConstraint skCon in replacedConstraints)
                    {
                        skCon.SketchGeoms.Remove(curveToExtend);
                        skCon.SketchGeoms.Add(replacementCurve);
                    }
                }
                if (sketch != null)
                    sketch.UpdateGeomConstraint();
            }
        }
    }
}
