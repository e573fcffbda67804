/*
 * Turns one or two picked sketch entities into a dimension constraint whose value is their present
 * measurement. Execute chooses the constraint kind from the types of Geom1 and Geom2 in the
 * request data, and the private builders measure distance, radius, axis length or angle.
 * AddDimConstraint asks CheckOverConstrained whether the new dimension fits. That check rebuilds a
 * DCM2Solver from the sketch's projected geometry and valid constraints. Only a fitting dimension
 * is stored and wrapped in an AddUserDefinedSketchDimTransaction, and after any successful add the
 * sketch's pinned dimensions are updated.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDCM2Solver;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// Adds a user-defined dimensional constraint to a sketch, without modifying any geometry.
    /// </summary>
    public class AddUserDefinedSketchDimRequest : SketchingRequest
    {

        public AddUserDefinedSketchDimRequest()
            : base()
        {
        }

        public AddUserDefinedSketchDimRequest(AddUserDefinedSketchDimRequestData reqData)
            : base(reqData)
        {
        }

        #region create the dimension constraints
        /// <summary>
        /// Radius dimension with no second geometry; its value is the arc's current radius.
        /// </summary>
        private SketchDimConstraint CreateCircleDimConstraint(Sketch sketch, SketchCircArc skCircArc)
        {
            SketchGeometry otherGeometry = null;

            SketchDimConstraint skdc = new SketchDimConstraint(
                sketch,
                SketchDimConstraint.DimType.XY_RADIUS,
                skCircArc,
                otherGeometry,
                skCircArc.Radius);

            return skdc;
        }

        /// <summary>
        /// Builds the major-axis or minor-axis dimension, as isMajor selects, using the length of
        /// that axis vector as the value; Execute calls it once for each axis.
        /// </summary>
        private SketchDimConstraint CreateEllipseDimConstraint(Sketch sketch, SketchEllipArc skEllipArc, bool isMajor)
        {
            if (isMajor)
            {
                SketchDimConstraint skdc = new SketchDimConstraint(
                sketch,
                SketchDimConstraint.DimType.ELLIPSE_MAJOR_AXIS,
                skEllipArc,
                null,
                skEllipArc.MajorAxis.length());

                return skdc;
            }
            else
            {
                SketchDimConstraint skdc = new SketchDimConstraint(
                sketch,
                SketchDimConstraint.DimType.ELLIPSE_MINOR_AXIS,
                skEllipArc,
                null,
                skEllipArc.MinorAxis.length());

                return skdc;
            }
        }

        /// <summary>
        /// Measures the perpendicular distance from the point to the infinite line through the
        /// segment: t = (w·u)/(u·u) is the projection parameter and start + t·u is the foot of the
        /// perpendicular. t is not clamped to 0..1, so the foot may lie beyond the segment.
        /// Example: start (0,0,0), end (4,0,0) and point (6,2,0) give u=(4,0,0), w=(6,2,0),
        /// t=24/16=1.5, foot (6,0,0) and value 2.
        /// </summary>
        private SketchDimConstraint CreatePointLineDimConstraint(Sketch sketch, SketchPoint skPt, SketchLine skLine)
        {
            Point3d point = skPt.Position;
            LineSeg3d line = skLine.LineSeg3d;
            Vector3d u = line.end - line.start;
            Vector3d w = point - line.start;
            double t = w.dotProduct(u) / u.dotProduct(u);

            Point3d point3d = line.start + t * u;
            SketchDimConstraint skdc = new SketchDimConstraint(
                sketch,
                SketchDimConstraint.DimType.POINT_LINE_DIST,
                skPt,
                skLine,
                point.distanceTo(point3d));

            return skdc;
        }

        /// <summary>
        /// Uses the same projection as the point-line case, dropping the first line's pointOnLine
        /// onto the extension of the second line. Execute calls this only for parallel lines, where
        /// that distance is the gap between them. Example: line2 from (0,0,0) to (2,0,0) and point
        /// (5,3,0) give t=2.5, foot (5,0,0) and value 3.
        /// </summary>
        private SketchDimConstraint CreateLineLineDimConstraint(Sketch sketch, SketchLine skLine1, SketchLine skLine2)
        {
            Point3d point = skLine1.LineSeg3d.pointOnLine;
            LineSeg3d line = skLine2.LineSeg3d;
            Vector3d u = line.end - line.start;
            Vector3d w = point - line.start;
            double t = w.dotProduct(u) / u.dotProduct(u);

            Point3d point3d = line.start + t * u;
            SketchDimConstraint skdc = new SketchDimConstraint(
                sketch,
                SketchDimConstraint.DimType.LINE_LINE_DIST,
                skLine1,
                skLine2,
                point.distanceTo(point3d));

            return skdc;
        }

        /// <summary>
        /// Orders the lines so that the cross product of the first direction with the second has z
        /// of zero or more, then measures the angle in that order. The line that ends up first
        /// therefore depends on orientation, not pick order. Example: directions (0,1,0) then
        /// (1,0,0) give z=-1, so the lines are swapped.
        /// </summary>
        private SketchDimConstraint CreateAngularDimConstraint(Sketch sketch, SketchLine skLine1, SketchLine skLine2)
        {
            Vector3d v1 = skLine1.LineSeg3d.direction;
            Vector3d v2 = skLine2.LineSeg3d.direction;
            Vector3d n = v1.crossProduct(v2);
            SketchLine temp;
            if (n.z < 0)
            {
                temp = skLine1;
                skLine1 = skLine2;
                skLine2 = temp;
            }

            double angle = skLine1.LineSeg3d.direction.angleTo(skLine2.LineSeg3d.direction);

            SketchDimConstraint skdc = new SketchDimConstraint(
                sketch,
                SketchDimConstraint.DimType.ANGLE,
                skLine1,
                skLine2,
                angle);
            return skdc;
        }
        #endregion

        /// <summary>
        /// Returns true when the new dimension would over-constrain the sketch and records
        /// FWY_ERROR_SKETCH_GEOM_OVERCONSTRAINED in status in that case. A fresh solver loaded with
        /// the sketch's current state makes the check reflect everything already in the sketch, and
        /// the solver is cleaned before returning.
        /// </summary>
        public bool CheckOverConstrained(SketchDimConstraint skdcNew, ref FreewayStatus status)
        {
            DCM2Solver solver = new DCM2Solver(this.Sketch);

            // Find the projected geometries and fix their positions.
            List<SketchGeometry> listFixedGeom = new List<SketchGeometry>();
            foreach (SketchGeometry skGeom in this.Sketch.Geometries)
            {
                if (skGeom.IsProjected)
                {
                    listFixedGeom.Add(skGeom);
                }
            }

            if (listFixedGeom.Count > 0)
            {
                solver.Fix(listFixedGeom);
            }

            // Add the geometry constraints.
            foreach (SketchGeomConstraint con in this.Sketch.ValidGeomConstraints)
            {
                SolverDimension dim
                    = DCM2Solver.CreateGeomConstraintSolverDim(con);

                // Constraints that yield no solver dimension are left out of the check rather than
                // failing it.
                if (dim != null)
                {
                    solver.ModifyDimension(dim);
                }
            }

            // Add the dimension constraints.
            foreach (SketchDimConstraint con in this.Sketch.ValidDimConstraints)
            {
                SolverDimension dim = DCM2Solver.CreateDimConstraintSolverDim(con);

                if (dim != null)
                {
                    solver.ModifyDimension(dim);
                }
            }

            SolverDimension skdcSolverNew = DCM2Solver.CreateDimConstraintSolverDim(skdcNew);

            // The new constraint goes through CheckAddDimension instead of ModifyDimension, so it
            // is tested against the loaded state without being stored in the sketch.
            bool isValid = solver.CheckAddDimension(skdcSolverNew);

            solver.Clean();
            solver = null;

            if (!isValid)
            {
                status.AddStatusCode(new FreewayErrorCode(Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_SKETCH_GEOM_OVERCONSTRAINED));
            }

            // Inverted so that true means over-constrained, which is the result AddDimConstraint
            // rejects on.
            return !isValid;
        }

        /// <summary>
        /// Pairs of types not matched below leave skdc null, and AddDimConstraint then adds
        /// nothing; a null Geom1 ends the request at once without touching status.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            AddUserDefinedSketchDimRequestData requestData = mRequestData as AddUserDefinedSketchDimRequestData;

            SketchGeometry skGeom1 = requestData.Geom1;
            SketchGeometry skGeom2 = requestData.Geom2;

            if (skGeom1 == null)
            {
                return;
            }

            Sketch sketch = skGeom1.Sketch;

            SketchDimConstraint skdc = null;

            if (skGeom1 is SketchPoint)
            {
                #region One End Point Is Selected
                if (skGeom2 is SketchPoint)
                {
                    SketchPoint skPt1 = skGeom1 as SketchPoint;
                    SketchPoint skPt2 = skGeom2 as SketchPoint;
                    if (skPt1 == null || skPt2 == null)
                        return;
                    Point3d point1 = skPt1.Position;
                    Point3d point2 = skPt2.Position;

                    // Two points get a MIN_DIST dimension set to the straight-line distance
                    // between them; for example, (0,0,0) and (3,4,0) give 5.
                    skdc = new SketchDimConstraint(sketch,
                        SketchDimConstraint.DimType.MIN_DIST,
                        skPt1,
                        skPt2,
                        point1.distanceTo(point2));
                }
                else if (skGeom2 is SketchLine)
                {
                    SketchPoint skPt = skGeom1 as SketchPoint;
                    SketchLine skLine = skGeom2 as SketchLine;
                    if (skPt == null | skLine == null)
                        return;
                    skdc = CreatePointLineDimConstraint(sketch, skPt, skLine);
                }
                #endregion
            }
            else
            {
                SketchPoint skPt;
                SketchLine skLine1, skLine2;
                LineSeg3d line1, line2;
                SketchCircArc skCircArc;
                SketchEllipArc skEllipArc;
                SketchDimConstraint skdcMajor, skdcMinor;
                bool isMajorValid, isMinorValid;
                if (skGeom1 is SketchLine)
                {
                    #region Line And (End Point or Line) Selected
                    if (skGeom2 is SketchPoint)
                    {
                        // A line picked before a point reuses the point-line builder, with the
                        // arguments swapped into point, line order.
                        skPt = skGeom2 as SketchPoint;
                        skLine1 = skGeom1 as SketchLine;
                        if (skPt == null | skLine1 == null)
                            return;
                        skdc = skdc = CreatePointLineDimConstraint(sketch, skPt, skLine1);
                    }
                    else if (skGeom2 is SketchLine)
                    {
                        skLine1 = skGeom1 as SketchLine;
                        skLine2 = skGeom2 as SketchLine;                        
                        if (skLine1 == null | skLine2 == null)
                            return;
                        line1 = skLine1.LineSeg3d;
                        line2 = skLine2.LineSeg3d;
                        if (line1 == null | line2 == null)
                        {
                            return;
                        }

                        // Lines parallel within the default tolerance get a distance dimension;
                        // any other pair gets an angle.
                        if (line1.direction.isParallelTo(line2.direction, Tol.defaultTol))
                        {
                            //parallel
                            skdc = CreateLineLineDimConstraint(sketch, skLine1, skLine2);
                        }
                        else
                        {
                            skdc = CreateAngularDimConstraint(sketch, skLine1, skLine2);
                        }
                    }
                    #endregion
                }
                else if (skGeom1 is SketchCircArc)
                {
                    #region Circle Or Arc Selected
                    skCircArc = skGeom1 as SketchCircArc;
                    if (skCircArc == null)
                        return;
                    // Geom2 is ignored for circles and arcs.
                    skdc = CreateCircleDimConstraint(sketch, skCircArc);
                    #endregion
                }
                else if (skGeom1 is SketchEllipArc)
                {
                    #region Ellipse Or EllipArc Selected
                    skEllipArc = skGeom1 as SketchEllipArc;
                    if (skEllipArc == null)
                        return;
                    // The two axis dimensions are attempted independently, so one can be added
                    // while the other is rejected, and pinned dimensions update if either
                    // succeeds. This branch returns here and never reaches the shared add and
                    // status assignment below.
                    skdcMajor = CreateEllipseDimConstraint(sketch, skEllipArc, true);
                    skdcMinor = CreateEllipseDimConstraint(sketch, skEllipArc, false);
                    isMajorValid = AddDimConstraint(sketch, skdcMajor, ref status);
                    isMinorValid = AddDimConstraint(sketch, skdcMinor, ref status);
                    if (isMajorValid || isMinorValid)
                    {
                        sketch.UpdatePinnedDim();
                    }
                    return;
                    #endregion
                }
            }

            // Also reached with skdc null for unmatched pairs, which AddDimConstraint treats as
            // nothing to add.
            if (AddDimConstraint(sketch, skdc, ref status))
            {
                sketch.UpdatePinnedDim();
            }

            //set the status
            Status = status;
        }

        /// <summary>
        /// Null or already-present constraints are skipped and return false. An over-constrained
        /// result adds to status, and the dimension is then not stored and false is returned.
        /// </summary>
        private bool AddDimConstraint(Sketch sketch, SketchDimConstraint skdc, ref FreewayStatus status)
        {
            if (skdc != null && !sketch.DimConstraints.Contains(skdc))
            {
                if (CheckOverConstrained(skdc, ref status))
                {
                    return false;
                }
                sketch.DimConstraints.Add(skdc);
                // The transaction is created once the constraint is already in DimConstraints, and
                // the object is not kept here.
                new AddUserDefinedSketchDimTransaction(this.FreewayDocument, sketch, skdc);
                return true;
            }
            return false;
        }
    }
}
