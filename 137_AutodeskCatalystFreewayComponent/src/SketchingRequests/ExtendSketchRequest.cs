/*
 * Extends a sketch curve (line, circular arc, elliptical arc or spline) toward a target point from
 * a trim/extend inference, then updates the sketch's geometric constraints. Execute first picks
 * the mode. Unless the inference asks for a self-close, another curve at the target point with the
 * same underlying geometry turns the request into a join. Lines and arcs are then re-pointed at a
 * new endpoint, rebuilt as a closed curve, or merged with the join curve into one new curve.
 * Splines get a straight segment joined on as NURBS and are rebuilt. Changes are recorded by
 * constructing transaction objects, and the private constraint helpers, all gated on
 * Sketch.UseNewSketchConstraint, remove, move or recreate coincident constraints around the
 * changed points before a final constraint refresh.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Freeway.Components.FIUtility;

using Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// Set Curve before calling Execute. The request data must be a TrimExtendSketchRequestData,
    /// whose Inference supplies the extend type, target point, replaced point and rotation vector
    /// used throughout.
    /// </summary>
    public class ExtendSketchRequest : SketchingRequest
    {
        /// <summary>
        /// Curve being extended. It is assigned only through the Curve setter, and it is deleted
        /// and replaced on the join and self-close paths.
        /// </summary>
        private SketchCurve mCurveToExtend;

        /// <summary>
        /// Neighbouring curve found in Execute when the extension meets a curve with the same
        /// underlying geometry. It is only read on the eJoin paths.
        /// </summary>
        private SketchCurve mJoinCurve;

        public ExtendSketchRequest()
        {
        }

        /// <summary>
        /// Passes the trim/extend data to the base; Execute reads it back through mRequestData.
        /// </summary>
        public ExtendSketchRequest(TrimExtendSketchRequestData reqData)
            : base(reqData)
        {
        }

        /// <summary>
        /// Write-only: there is no getter, so the rest of the class reads the field directly.
        /// </summary>
        public SketchCurve Curve
        {
            set
            {
                mCurveToExtend = value;
            }
        }

        public override void Execute(ref FreewayStatus status)
        {
            // Execute relies on the data being TrimExtendSketchRequestData; with any other type
            // the as-cast yields null and the next line throws.
            TrimExtendSketchRequestData reqData = mRequestData as TrimExtendSketchRequestData;
            TrimExtendInference inference = reqData.Inference;
            Sketch sketch = mCurveToExtend.Sketch;
            // A local copy lets join detection and the arc/ellipse self-close checks change the
            // mode without touching the inference; ExtendSpline still reads inference.ExtendType
            // directly.
            ExtendType extendType = inference.ExtendType;
            // A self-close request never becomes a join. Otherwise the first other curve at the
            // target point that Coincident matches switches the mode to eJoin. For example,
            // extending line (0,0)-(1,0) to (2,0), where a colinear line (2,0)-(4,0) starts,
            // merges the two lines into one.
            if (extendType != ExtendType.eSelf)
            {
                SketchPoint sketchPoint = sketch.GetSketchPointForPosition(inference.ExtendPoint);
                if (sketchPoint != null && sketchPoint.CurveUses.Count > 0)
                {
                    Curve3d curve3d0 = mCurveToExtend.Curve3d;
                    foreach (SketchCurve curveUse in sketchPoint.CurveUses)
                    {
                        if (curveUse != mCurveToExtend && Coincident(curve3d0, curveUse.Curve3d))
                        {
                            extendType = ExtendType.eJoin;
                            mJoinCurve = curveUse;
                            break;
                        }
                    }
                }
            }
            // Each curve type has its own branch; a curve of any other type goes straight to the
            // final constraint update.
            if (mCurveToExtend is SketchLine)
            {
                SketchLine line = (SketchLine)mCurveToExtend;
                if (extendType == ExtendType.eStart)
                {
                    // The old start point is kept so the transaction can record the move and the
                    // point can be purged afterwards if nothing uses it.
                    SketchPoint sketchPoint3 = mCurveToExtend.StartPoint;

                    // New Start Point
                    SketchPoint sketchPoint4 = sketch.GetSketchPointForPosition(inference.ExtendPoint);

                    // If new start point is null, create one
                    if (sketchPoint4 == null)
                    {
                        // A newly created target point gets a coincident constraint derived from
                        // the inference, tying it to whatever it was inferred onto.
                        sketchPoint4 = new SketchPoint(inference.ExtendPoint, sketch);
                        AddCoincidentConstraint(inference, sketchPoint4);
                    }
                    // If the new start point exists, remove constraint
                    else
                    {
                        // An existing point is about to become this line's endpoint, so any
                        // coincident or midpoint constraint pinning it onto this same line is
                        // dropped.
                        RemoveCoincidentConstraint(sketchPoint4);
                    }

                    // Remove old constraint before changing point
                    RemoveConstraints(mCurveToExtend.StartPoint);
                    // Move curve to new point
                    mCurveToExtend.StartPoint = sketchPoint4;

                    // Moving an endpoint shifts the line's midpoint. A midpoint constraint whose
                    // point still lies on the new segment is turned into a plain coincident
                    // constraint.
                    ConvertMidpointToCoincident(mCurveToExtend as SketchLine);
                    
                    // Update curves
                    SketchTrimExtendTransaction transaction = new SketchTrimExtendTransaction(FreewayDocument, mCurveToExtend, sketchPoint3, sketchPoint4, false);
                    // The old start point leaves the sketch only when no curve uses it any more
                    // and it is not a point allowed to stand alone.
                    if (sketchPoint3.CurveUses.Count == 0 && !sketchPoint3.CanExistWithoutCurveUses)
                    {
                        sketchPoint3.Sketch.Points.Remove(sketchPoint3);
                    }
                }
                else if (extendType == ExtendType.eEnd)
                {
                    // Mirror of the start branch, applied to the line's end point.
                    SketchPoint sketchPoint3 = mCurveToExtend.EndPoint;
                    SketchPoint sketchPoint4 = sketch.GetSketchPointForPosition(inference.ExtendPoint);

                    // If new end point is null, create one
                    if (sketchPoint4 == null)
                    {
                        sketchPoint4 = new SketchPoint(inference.ExtendPoint, sketch);
                        AddCoincidentConstraint(inference, sketchPoint4);
                    }
                    // If the new end point exists, remove constraint
                    else
                    {
                        RemoveCoincidentConstraint(sketchPoint4);
                    }

                    // Remove old constraint before changing point
                    RemoveConstraints(mCurveToExtend.EndPoint);
                    mCurveToExtend.EndPoint = sketchPoint4;

                    ConvertMidpointToCoincident(mCurveToExtend as SketchLine);

                    SketchTrimExtendTransaction transaction = new SketchTrimExtendTransaction(FreewayDocument, mCurveToExtend, sketchPoint3, sketchPoint4, false);
                    if (sketchPoint3.CurveUses.Count == 0 && !sketchPoint3.CanExistWithoutCurveUses)
                    {
                        sketchPoint3.Sketch.Points.Remove(sketchPoint3);
                    }
                }
                else if (extendType == ExtendType.eJoin)
                {
                    SketchPoint sPoint;
                    // sPoint is the end of the line that stays, the one not at PointToReplace. If
                    // the start is farther than equalPoint from PointToReplace, the start is kept;
                    // otherwise the end is kept.
                    if (mCurveToExtend.StartPoint.Position.distanceTo(inference.PointToReplace) > Tol.defaultTol.equalPoint)
                    {
                        sPoint = mCurveToExtend.StartPoint;
                    }
                    else
                    {
                        sPoint = mCurveToExtend.EndPoint;
                    }

                    SketchPoint sketchPoint;
                    // joinP1Dir points from the replaced end toward the target. The other two
                    // vectors point from the target to each end of the join curve.
                    Vector3d joinP1Dir = inference.ExtendPoint - inference.PointToReplace;
                    Vector3d extendP1Dir = mJoinCurve.StartPoint.Position - inference.ExtendPoint;
                    Vector3d extendP2Dir = mJoinCurve.EndPoint.Position - inference.ExtendPoint;
                    // Picks the join curve end lying furthest along the extension direction. For
                    // example, with replaced end (0,0), target (2,0) and join curve (2,0)-(5,0),
                    // the start dot is 0 and the end dot is 6. The end (5,0) is chosen, so the
                    // merged line runs from sPoint to (5,0).
                    if (joinP1Dir.dotProduct(extendP1Dir) >= 0.0)
                    {
                        if (joinP1Dir.dotProduct(extendP1Dir) > joinP1Dir.dotProduct(extendP2Dir))
                        {
                            sketchPoint = mJoinCurve.StartPoint;
                        }
                        else
                        {
                            sketchPoint = mJoinCurve.EndPoint;
                        }
                    }
                    else if (joinP1Dir.dotProduct(extendP2Dir) >= 0.0)
                    {
                        sketchPoint = mJoinCurve.EndPoint;
                    }
                    else
                    {
                        // Both join ends lie behind the extension direction. Execute returns
                        // without any change and skips the final UpdateSketchConstraints call.
                        return;
                    }
                    // A zero-length merged line is not created; this return also skips the final
                    // constraint update.
                    if (sPoint.Position.distanceTo(sketchPoint.Position) < Tol.defaultTol.equalPoint)
                    {
                        return;
                    }
                    SketchLine line2 = new SketchLine(sPoint, sketchPoint);

                    CreateCurvesTransaction transaction = new CreateCurvesTransaction(FreewayDocument, line2, false);

                    // Order matters here. Coincident constraints are added while the old curves
                    // still count in their end points' CurveUses. Then the old curves are deleted,
                    // and then their remaining constraints are moved onto the new line.
                    AddCoincidentConstraintForJoin(mCurveToExtend, line2, sPoint, sketchPoint);
                    AddCoincidentConstraintForJoin(mJoinCurve, line2, sPoint, sketchPoint);

                    DeleteCurve(mCurveToExtend);
                    DeleteCurve(mJoinCurve);

                    // ConstraintUtil transfers the constraints of each removed curve onto line2; a
                    // transaction is recorded only if any constraint was created.
                    ReplaceConstraints(mCurveToExtend, line2);
                    ReplaceConstraints(mJoinCurve, line2);
                }
            }
            else if (mCurveToExtend is SketchCircArc)
            {
                SketchCircArc svwarc = (SketchCircArc)mCurveToExtend;
                if (extendType == ExtendType.eStart)
                {
                    // Extending an arc's start onto its own end point, within equalPoint, closes
                    // it, so the request becomes eSelf. The eEnd check mirrors this using the
                    // start point.
                    if (inference.ExtendPoint.distanceTo(svwarc.EndPoint.Position) < Tol.defaultTol.equalPoint)
                    {
                        extendType = ExtendType.eSelf;
                    }
                }
                else if (extendType == ExtendType.eEnd)
                {
                    if (inference.ExtendPoint.distanceTo(svwarc.StartPoint.Position) < Tol.defaultTol.equalPoint)
                    {
                        extendType = ExtendType.eSelf;
                    }
                }
                if (extendType == ExtendType.eStart)
                {                    
                    // Same endpoint replacement as for lines, but without the midpoint conversion,
                    // which applies only to lines.
                    SketchPoint sketchPoint3 = mCurveToExtend.StartPoint;

                    // Find New Start Point
                    SketchPoint sketchPointSt = sketch.GetSketchPointForPosition(inference.ExtendPoint);

                    // If start point is null, create one
                    if (sketchPointSt == null)
                    {
                        sketchPointSt = new SketchPoint(inference.ExtendPoint, sketch);
                        AddCoincidentConstraint(inference, sketchPointSt);
                    }
                    // If start point exists, remove constraint
                    else
                    {
                        RemoveCoincidentConstraint(sketchPointSt);
                    }

                    // Remove old constraint before changing point
                    RemoveConstraints(mCurveToExtend.StartPoint);
                    // Move curve to new start point

                    mCurveToExtend.StartPoint = sketchPointSt;

                    SketchTrimExtendTransaction transaction = new SketchTrimExtendTransaction(FreewayDocument, mCurveToExtend, sketchPoint3, sketchPointSt, false);
                    if (sketchPoint3.CurveUses.Count == 0 && !sketchPoint3.CanExistWithoutCurveUses)
                    {
                        sketchPoint3.Sketch.Points.Remove(sketchPoint3);
                    }
                }
                else if (extendType == ExtendType.eEnd)
                {
                    // Mirror of the arc start branch, applied to the end point.
                    SketchPoint sketchPoint3 = mCurveToExtend.EndPoint;
                    SketchPoint sketchPointEn = sketch.GetSketchPointForPosition(inference.ExtendPoint);

                    // If end point is null, create another end point
                    if (sketchPointEn == null)
                    {
                        sketchPointEn = new SketchPoint(inference.ExtendPoint, sketch);
                        AddCoincidentConstraint(inference, sketchPointEn);
                    }
                    // If the end point exist, remove constraint
                    else
                    {
                        RemoveCoincidentConstraint(sketchPointEn);
                    }

                    // Remove old constraint before changing point
                    RemoveConstraints(mCurveToExtend.EndPoint);
                    mCurveToExtend.EndPoint = sketchPointEn;

                    SketchTrimExtendTransaction transaction = new SketchTrimExtendTransaction(FreewayDocument, mCurveToExtend, sketchPoint3, sketchPointEn, false);
                    if (sketchPoint3.CurveUses.Count == 0 && !sketchPoint3.CanExistWithoutCurveUses)
                    {
                        sketchPoint3.Sketch.Points.Remove(sketchPoint3);
                    }
                }
                else if (extendType == ExtendType.eSelf)
                {
                    // The full circle keeps the arc's center, normal and radius; the arc is
                    // replaced rather than edited.
                    SketchCircArc newSelfArc = new SketchCircArc(svwarc.CenterPoint, svwarc.Normal, svwarc.Radius);

                    CreateCurvesTransaction transaction = new CreateCurvesTransaction(FreewayDocument, newSelfArc, false);

                    // Called before DeleteCurve so the arc's end points still list it among their
                    // curve uses.
                    AddCoincidentConstraintForSelf(mCurveToExtend, newSelfArc);

                    DeleteCurve(mCurveToExtend);
                    ReplaceConstraints(mCurveToExtend, newSelfArc);
                }
                else if (extendType == ExtendType.eJoin)
                {
                    SketchPoint sPoint;
                    SketchPoint sketchPoint;
                    // sPoint is the arc end kept, the one away from PointToReplace, and
                    // sketchPoint is the replaced end. realpoint below is the join curve's far
                    // end, the one not at ExtendPoint.
                    if (mCurveToExtend.StartPoint.Position.distanceTo(inference.PointToReplace) > Tol.defaultTol.equalPoint)
                    {
                        sPoint = mCurveToExtend.StartPoint;
                        sketchPoint = mCurveToExtend.EndPoint;
                    }
                    else
                    {
                        sPoint = mCurveToExtend.EndPoint;
                        sketchPoint = mCurveToExtend.StartPoint;
                    }

                    SketchPoint realpoint;
                    if (mJoinCurve.StartPoint.Position.distanceTo(inference.ExtendPoint) > Tol.defaultTol.equalPoint)
                    {
                        realpoint = mJoinCurve.StartPoint;
                    }
                    else
                    {
                        realpoint = mJoinCurve.EndPoint;
                    }

                    // The merged arc is built in the constrained plane from the kept end, the
                    // replaced end's position and the join curve's far end. The explicit cast
                    // requires mRequestData.ConstrainedPlane to be a PlanarEnt.
                    SketchCircArc line2 = new SketchCircArc(((PlanarEnt)mRequestData.ConstrainedPlane).normal, sPoint, sketchPoint.Position, realpoint);

                    CreateCurvesTransaction transaction = new CreateCurvesTransaction(FreewayDocument, line2, false);

                    AddCoincidentConstraintForJoin(mCurveToExtend, line2, sPoint, realpoint);
                    AddCoincidentConstraintForJoin(mJoinCurve, line2, sPoint, realpoint);

                    DeleteCurve(mCurveToExtend);
                    DeleteCurve(mJoinCurve);
                    ReplaceConstraints(mCurveToExtend, line2);
                    ReplaceConstraints(mJoinCurve, line2);
                }
            }
            else if (mCurveToExtend is SketchEllipArc)
            {
                SketchEllipArc svwarc = (SketchEllipArc)mCurveToExtend;
                // Ellipse ends are evaluated from the underlying EllipArc3d parameters rather than
                // read from the sketch points.
                Point3d startPoint = svwarc.EllipArc3d.evalPoint(svwarc.EllipArc3d.startAngParam);
                Point3d endPoint = svwarc.EllipArc3d.evalPoint(svwarc.EllipArc3d.endAngParam);
                if (extendType == ExtendType.eStart)
                {
                    // As for circular arcs, reaching the opposite end turns the extension into a
                    // self-close.
                    if (inference.ExtendPoint.distanceTo(endPoint) < Tol.defaultTol.equalPoint)
                    {
                        extendType = ExtendType.eSelf;
                    }
                }
                else if (extendType == ExtendType.eEnd)
                {
                    if (inference.ExtendPoint.distanceTo(startPoint) < Tol.defaultTol.equalPoint)
                    {
                        extendType = ExtendType.eSelf;
                    }
                }
                if (extendType == ExtendType.eStart)
                {
                    SketchPoint sketchPoint3 = mCurveToExtend.StartPoint;

                    SketchPoint sketchPointEn = sketch.GetSketchPointForPosition(inference.ExtendPoint);

                    if (sketchPointEn == null)
                    {
                        sketchPointEn = new SketchPoint(inference.ExtendPoint, sketch);
                        AddCoincidentConstraint(inference, sketchPointEn);
                    }
                    else
                    {
                        RemoveCoincidentConstraint(sketchPointEn);
                    }

                    RemoveConstraints(mCurveToExtend.StartPoint);
                    mCurveToExtend.StartPoint = sketchPointEn;

                    SketchTrimExtendTransaction transaction = new SketchTrimExtendTransaction(FreewayDocument, mCurveToExtend, sketchPoint3, sketchPointEn, false);
                    if (sketchPoint3.CurveUses.Count == 0 && !sketchPoint3.CanExistWithoutCurveUses)
                    {
                        sketchPoint3.Sketch.Points.Remove(sketchPoint3);
                    }
                }
                else if (extendType == ExtendType.eEnd)
                {
                    SketchPoint sketchPoint3 = mCurveToExtend.EndPoint;
                    
                    SketchPoint sketchPointEn = sketch.GetSketchPointForPosition(inference.ExtendPoint);

                    if (sketchPointEn == null)
                    {
                        sketchPointEn = new SketchPoint(inference.ExtendPoint, sketch);
                        AddCoincidentConstraint(inference, sketchPointEn);
                    }
                    else
                    {
                        RemoveCoincidentConstraint(sketchPointEn);
                    }

                    RemoveConstraints(mCurveToExtend.EndPoint);
                    mCurveToExtend.EndPoint = sketchPointEn;

                    SketchTrimExtendTransaction transaction = new SketchTrimExtendTransaction(FreewayDocument, mCurveToExtend, sketchPoint3, sketchPointEn, false);
                    if (sketchPoint3.CurveUses.Count == 0 && !sketchPoint3.CanExistWithoutCurveUses)
                    {
                        sketchPoint3.Sketch.Points.Remove(sketchPoint3);
                    }
                }
                else if (extendType == ExtendType.eSelf)
                {
                    // The closed replacement keeps the ellipse's center and both axes, without
                    // start or end points.
                    SketchEllipArc newSelfArc = new SketchEllipArc(svwarc.CenterPoint, svwarc.MajorAxis, svwarc.MinorAxis);

                    CreateCurvesTransaction transaction = new CreateCurvesTransaction(FreewayDocument, newSelfArc, false);

                    AddCoincidentConstraintForSelf(mCurveToExtend, newSelfArc);

                    DeleteCurve(mCurveToExtend);
                    ReplaceConstraints(mCurveToExtend, newSelfArc);
                }
                else if (extendType == ExtendType.eJoin)
                {
                    SketchPoint sPoint;
                    // The kept ellipse end is the one away from PointToReplace.
                    if (mCurveToExtend.StartPoint.Position.distanceTo(inference.PointToReplace) > Tol.defaultTol.equalPoint)
                    {
                        sPoint = mCurveToExtend.StartPoint;
                    }
                    else
                    {
                        sPoint = mCurveToExtend.EndPoint;
                    }

                    SketchPoint sketchPoint;
                    // sketchPoint is the far end of the join curve, the one not at ExtendPoint.
                    if (mJoinCurve.StartPoint.Position.distanceTo(inference.ExtendPoint) > Tol.defaultTol.equalPoint)
                    {
                        sketchPoint = mJoinCurve.StartPoint;
                    }
                    else
                    {
                        sketchPoint = mJoinCurve.EndPoint;
                    }

                    // Changes the order of the sPoint and spoint to make the ellipArc counterclockwise
                    Vector3d cross = svwarc.EllipArc3d.majorAxisDir.crossProduct(svwarc.EllipArc3d.minorAxisDir);
                    // A negative dot product means the axes' normal (major × minor) points against
                    // RotateVec; only in that case are the two ends swapped.
                    if (cross.dotProduct(inference.RotateVec) < 0)
                    {
                        SketchPoint sketchTemp = sPoint;
                        sPoint = sketchPoint;
                        sketchPoint = sketchTemp;
                    }

                    // The new elliptical arc shares the old ellipse's center and axes and spans
                    // between the two chosen end points.
                    SketchEllipArc line2 = new SketchEllipArc(svwarc.CenterPoint, svwarc.MajorAxis, svwarc.MinorAxis, sPoint, sketchPoint);

                    CreateCurvesTransaction transaction = new CreateCurvesTransaction(FreewayDocument, line2, false);

                    AddCoincidentConstraintForJoin(mCurveToExtend, line2, sPoint, sketchPoint);
                    AddCoincidentConstraintForJoin(mJoinCurve, line2, sPoint, sketchPoint);

                    DeleteCurve(mCurveToExtend);
                    DeleteCurve(mJoinCurve);

                    ReplaceConstraints(mCurveToExtend, line2);
                    ReplaceConstraints(mJoinCurve, line2);
                }
            }
            else if (mCurveToExtend is SketchSpline)
            {
                // Splines are rebuilt rather than edited. A null result leaves the sketch
                // unchanged, and no constraints are moved onto the new spline.
                SketchSpline newSpline = ExtendSpline(inference);
                if (newSpline != null)
                {
                    // The new spline's creation is recorded before the old spline is deleted.
                    CreateCurvesTransaction transaction = new CreateCurvesTransaction(FreewayDocument, newSpline, false);
                    DeleteCurve(mCurveToExtend);
                }
            }
            // Every path reaches this update except the two early returns in the line join branch.
            ConstraintUtil.UpdateSketchConstraints(Sketch);
        }

        /// <summary>
        /// Builds a replacement spline by joining a straight segment, running between the spline's
        /// outer fit point and the target, onto its NURBS curve. The target is added as a new first
        /// or last fit point. Returns null when FICurveUtil.JoinCurves gives null, and the original
        /// spline is not modified.
        /// </summary>
        private SketchSpline ExtendSpline(TrimExtendInference inference)
        {
            // Retrieve information.  
            SketchSpline spline = (SketchSpline)mCurveToExtend;
            // At least one fit point is required, since fitpts[0] and fitpts[Count - 1] are read.
            List<SketchPoint> fitpts = spline.FitPoints;
            NurbCurve3d NC3dCurveExtend = spline.NurbCurve3d;
            Sketch sketch = spline.Sketch;
            NurbCurve3d NC3dCurveToJoin = null;
            // Find a new NurbCurve for "JoinCurves()".  
            if (inference.ExtendType == ExtendType.eEnd)
            {
                // For eEnd the segment runs from the last fit point to the target and is joined
                // after the spline, which keeps the curve's direction.
                Point3d q1 = (fitpts[fitpts.Count - 1]).Position;
                Point3d q2 = inference.ExtendPoint;
                LineSeg3d lineseg = null;
                lineseg = new LineSeg3d(q1, q2);
                NurbCurve3d NC3dCurveOnExtendEnd = new NurbCurve3d(lineseg);
                NC3dCurveToJoin = FICurveUtil.JoinCurves(NC3dCurveExtend, NC3dCurveOnExtendEnd);
            }
            else
            {
                // Any other extend type extends the start: the segment runs from the target to the
                // first fit point and is joined before the spline.
                Point3d q2 = inference.ExtendPoint;
                Point3d q1 = (fitpts[0]).Position;
                LineSeg3d lineseg = null;
                lineseg = new LineSeg3d(q2, q1);
                NurbCurve3d NC3dCurveOnExtendStart = new NurbCurve3d(lineseg);
                NC3dCurveToJoin = FICurveUtil.JoinCurves(NC3dCurveOnExtendStart, NC3dCurveExtend);
            }
            // If NC3dCurvejoin is null, no curve is returned.  
            if (NC3dCurveToJoin == null)
            {
                return null;
            }
            // If NC3dCurvejoin exists, return join curve through "JoinCurves()".  
            List<SketchPoint> newFitPts = new List<SketchPoint>(fitpts.Count + 1);
            // Create a new Sketch Point.  
            SketchPoint tmpSktPt = sketch.GetSketchPointForPosition(inference.ExtendPoint);
            // An existing sketch point at the target is reused; only a newly created one gets an
            // inference-based coincident constraint.
            if (tmpSktPt == null)
            {
                tmpSktPt = new SketchPoint(inference.ExtendPoint, sketch);
                AddCoincidentConstraint(inference, tmpSktPt);
            }
            // The target point is prepended for eStart and appended for eEnd. For example, 4 fit
            // points become 5, with the target first or last.
            if (inference.ExtendType == ExtendType.eStart)
            {
                newFitPts.Add(tmpSktPt);
            }
            for (int i = 0; i < fitpts.Count; i++)
            {
                newFitPts.Add(fitpts[i]);
            }

            if (inference.ExtendType == ExtendType.eEnd)
            {
                newFitPts.Add(tmpSktPt);
            }
            // Find new Spline with new curve and fit.  
            SketchSpline spline3 = new SketchSpline(sketch, NC3dCurveToJoin, newFitPts,
                bClosed: false);
            return spline3;
        }

        /// <summary>
        /// Reports whether two curves lie on the same underlying geometry, not whether they
        /// overlap. That means colinear line segments, circular arcs with equal center and radius,
        /// or elliptical arcs with equal center and axis vectors, each within Tol.defaultTol.
        /// Curves of mixed types return false.
        /// </summary>
        private bool Coincident(Curve3d extcurve, Curve3d compareCurve)
        {
            if (extcurve is LineSeg3d && compareCurve is LineSeg3d)
            {
                LineSeg3d extline = (LineSeg3d)extcurve;
                LineSeg3d line = (LineSeg3d)compareCurve;
                if (extline.isColinearTo(line, Tol.defaultTol))
                {
                    return true;
                }
            }
            else
            if (extcurve is CircArc3d && compareCurve is CircArc3d)
            {
                CircArc3d circArc3d = (CircArc3d)extcurve;
                CircArc3d circArc3d2 = (CircArc3d)compareCurve;
                if (circArc3d.center.distanceTo(circArc3d2.center) < Tol.defaultTol.equalPoint)
                {
                    // A shared center with radii differing by more than equalPoint, such as 5 and
                    // 6, means two distinct circles.
                    if (Math.Abs(circArc3d.radius - circArc3d2.radius) > Tol.defaultTol.equalPoint)
                    {
                        return false;
                    }
                    return true;
                }
            }
            else
            if (extcurve is EllipArc3d && compareCurve is EllipArc3d)
            {
                EllipArc3d ellipArc3d = (EllipArc3d)extcurve;
                EllipArc3d ellipArc3d2 = (EllipArc3d)compareCurve;
                // Axes are compared as vectors, so equal lengths with a different orientation do
                // not match.
                if (ellipArc3d.center.distanceTo(ellipArc3d2.center) < Tol.defaultTol.equalPoint && (ellipArc3d.majorAxis - ellipArc3d2.majorAxis).length() < Tol.defaultTol.equalPoint && (ellipArc3d.minorAxis - ellipArc3d2.minorAxis).length() < Tol.defaultTol.equalPoint)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes a curve, plus any of its delete-nominee points that become purgeable once it is
        /// gone, and records both in one DeleteCurvesTransaction.
        /// </summary>
        private void DeleteCurve(SketchCurve curveToDelete)
        {
            FreewayComponent freewayComponent = curveToDelete.Sketch.ComponentDefinition as FreewayComponent;
            List<SketchCurve> deletedCurves = new List<SketchCurve>(1);
            deletedCurves.Add(curveToDelete);
            List<SketchPoint> deletedPoints = new List<SketchPoint>();
            SketchPoints deleteNominees = curveToDelete.DeleteNominees;
            Sketch sketch = curveToDelete.Sketch;
            foreach (SketchPoint nominee in deleteNominees)
            {
                // A nominee already queued for removal is skipped.
                if (deletedPoints.Contains(nominee))
                {
                    continue;
                }
                if (nominee.IsPurgeable(deletedCurves))
                {
                    deletedPoints.Add(nominee);
                }
                else
                {
                    // A point that must stay only loses its reference to the deleted curve.
                    nominee.CurveUses.Remove(curveToDelete);
                }
            }
            // The curve is removed before its purgeable points, and the transaction is constructed
            // after both removals.
            sketch.Curves.Remove(curveToDelete);
            SketchPoints points = sketch.Points;
            for (int i = 0; i < deletedPoints.Count; i++)
            {
                SketchPoint deletedPoint = deletedPoints[i];
                points.Remove(deletedPoint);
            }
            DeleteCurvesTransaction transaction = new DeleteCurvesTransaction(FreewayDocument, freewayComponent, curveToDelete.Sketch, deletedCurves, deletedPoints, false);
        }

        /// <summary>
        /// Adds the coincident constraint that ConstraintUtil derives from the inference for a
        /// newly created target point; a null result adds nothing.
        /// </summary>
        private void AddCoincidentConstraint(TrimExtendInference inference, SketchPoint replacePoint)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            List<SketchGeomConstraint> newAddedCons = new List<SketchGeomConstraint>();

            SketchGeomConstraint newCon = ConstraintUtil.AddCoincidentConstraint(inference, replacePoint);
            
            if ((SketchGeomConstraint)null != newCon)
            {
                newAddedCons.Add(newCon);
                CreateConstraintsTransaction ct = new CreateConstraintsTransaction(Sketch, newAddedCons);
            }
        }

        /// <summary>
        /// For an open circular or elliptical arc being replaced by its closed form, each end point
        /// shared by two or more curves is made coincident with the new curve. This keeps
        /// neighbours attached at the old ends on the new curve. Closed arcs and other curve types
        /// get nothing.
        /// </summary>
        private void AddCoincidentConstraintForSelf(SketchCurve curveToDelete,
            SketchCurve newCurve)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            if (curveToDelete is SketchCircArc || curveToDelete is SketchEllipArc)
            {
                if (!curveToDelete.Curve3d.isClosed())
                {
                    List<SketchPoint> points = new List<SketchPoint>();
                    points.Add(curveToDelete.StartPoint);
                    points.Add(curveToDelete.EndPoint);
                    List<SketchGeomConstraint> newAddedCons = new List<SketchGeomConstraint>();
                    foreach (SketchPoint pt in points)
                    {
                        // Create a constraint to keep the points coincident
                        var attachedSketches = pt.CurveUses.Count;
                        // Checked before DeleteCurve runs, so the arc being replaced still counts
                        // here; two or more means another curve also uses the point.
                        if (attachedSketches >= 2)
                        {
                            List<SketchGeometry> ptList = new List<SketchGeometry>();
                            ptList.Add(pt);
                            ptList.Add(newCurve);
                            SketchGeomConstraint newCon = ConstraintUtil.CreateGeomConstraint(SketchGeomConstraintType.eCOINCIDENT, ptList, Sketch, false);
                            if ((SketchGeomConstraint)null != newCon)
                            {
                                newAddedCons.Add(newCon);
                            }
                        }
                    }

                    if (newAddedCons.Count > 0)
                    {
                        // The sketch's constraints are refreshed only when at least one constraint
                        // was added.
                        CreateConstraintsTransaction ct = new CreateConstraintsTransaction(Sketch, newAddedCons);
                        Sketch.UpdateGeomConstraint();
                    }
                }
            }
        }

        /// <summary>
        /// For a line or open arc merged into newCurve, this finds the end of curveToDelete that is
        /// not one of newCurve's two end points. If another curve also uses that end, it is made
        /// coincident with newCurve.
        /// </summary>
        private void AddCoincidentConstraintForJoin(SketchCurve curveToDelete,
            SketchCurve newCurve,
            SketchPoint comparep1,
            SketchPoint comparep2)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            if (curveToDelete is SketchLine
                || curveToDelete is SketchCircArc && !curveToDelete.Curve3d.isClosed()
                || curveToDelete is SketchEllipArc && !curveToDelete.Curve3d.isClosed())
            {
                SketchPoint joinPoint = null;
                // If the start matches either new end, the end point is the joint with
                // neighbouring curves; otherwise the start is. Points are compared with Equals.
                if (curveToDelete.StartPoint.Equals(comparep1)
                    || curveToDelete.StartPoint.Equals(comparep2))
                {
                    joinPoint = curveToDelete.EndPoint;
                }
                else
                {
                    joinPoint = curveToDelete.StartPoint;
                }

                var attachedSketches = joinPoint.CurveUses.Count;
                // As in the self-close case, the curve being replaced still counts in CurveUses
                // here because deletion comes later.
                if (attachedSketches >= 2)
                {
                    List<SketchGeomConstraint> newAddedCons = new List<SketchGeomConstraint>();
                    List<SketchGeometry> ptList = new List<SketchGeometry>();
                    ptList.Add(joinPoint);
                    ptList.Add(newCurve);
                    SketchGeomConstraint newCon = ConstraintUtil.CreateGeomConstraint(SketchGeomConstraintType.eCOINCIDENT, ptList, Sketch, false);
                    if ((SketchGeomConstraint)null != newCon)
                    {
                        newAddedCons.Add(newCon);
                    }

                    if (newAddedCons.Count > 0)
                    {
                        CreateConstraintsTransaction ct = new CreateConstraintsTransaction(Sketch, newAddedCons);
                        Sketch.UpdateGeomConstraint();
                    }
                }
            }
        }

        /// <summary>
        /// Finds a midpoint constraint that references the line and whose point still lies on the
        /// changed segment; if several match, the last one found is used. It is swapped for a
        /// coincident constraint on the same geometries. The midpoint constraint is removed only
        /// when the coincident one was created.
        /// </summary>
        private void ConvertMidpointToCoincident(SketchLine line)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            SketchGeomConstraint conToReplace = null;
            foreach (SketchGeomConstraint con in Sketch.GeomConstraints)
            {
                if (con.ConstraintType == SketchGeomConstraintType.eMIDPOINT &&
                    con.SketchGeoms.Contains(line))
                {
                    // The constraint's first geometry is taken as its point.
                    SketchPoint sp = con.SketchGeoms[0] as SketchPoint;
                    if (line.LineSeg3d.isOn(sp.Position, Tol.defaultTol))
                    {
                        conToReplace = con;
                    }
                }
            }

            if ((SketchGeomConstraint)null != conToReplace)
            {
                List<SketchGeometry> geoms = conToReplace.SketchGeoms;
                SketchGeomConstraint newCon = ConstraintUtil.CreateGeomConstraint(SketchGeomConstraintType.eCOINCIDENT, geoms, Sketch, false);
                if ((SketchGeomConstraint)null != newCon)
                {
                    Sketch.GeomConstraints.Remove(conToReplace);

                    List<SketchGeomConstraint> removedCons = new List<SketchGeomConstraint>();
                    removedCons.Add(conToReplace);
                    RemoveConstraintsTransaction rt = new RemoveConstraintsTransaction(Sketch, removedCons);

                    List<SketchGeomConstraint> addedCons = new List<SketchGeomConstraint>();
                    addedCons.Add(newCon);
                    CreateConstraintsTransaction ct = new CreateConstraintsTransaction(Sketch, addedCons);
                }
            }
        }

        /// <summary>
        /// Moves the deleted curve's constraints onto the replacement through ConstraintUtil; a
        /// transaction is recorded only if any were created.
        /// </summary>
        private void ReplaceConstraints(SketchCurve curveToExtend,
            SketchCurve replacementCurve)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            List<SketchGeomConstraint> newAddedCons = new List<SketchGeomConstraint>();
            ConstraintUtil.ReplaceConstraints(curveToExtend, replacementCurve, newAddedCons);

            if (newAddedCons.Count > 0)
            {
                ReplaceConstraintsTransaction rt = new ReplaceConstraintsTransaction(Sketch, curveToExtend, replacementCurve, newAddedCons);
            }
        }

        /// <summary>
        /// Removes the constraints on the end point about to be replaced and re-attaches dependent
        /// geometry to the curve itself. It must run while pointToExtend is still the curve's end,
        /// before the endpoint assignment in Execute.
        /// </summary>
        private void RemoveConstraints(SketchPoint pointToExtend)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            List<SketchGeomConstraint> removedCons = new List<SketchGeomConstraint>();
            ConstraintUtil.RemoveConstraints(pointToExtend, removedCons);


            List<SketchGeomConstraint> newAddedCons = new List<SketchGeomConstraint>();
            if (removedCons.Count > 0)
            {
                RemoveConstraintsTransaction rt = new RemoveConstraintsTransaction(Sketch, removedCons);
                
                // Find all the points that needed to be connected to the pointToExtend only
                foreach (SketchGeomConstraint con in removedCons)
                {
                    if (con.ConstraintType == SketchGeomConstraintType.eCOINCIDENT)
                    {
                        SketchPoint point = null;
                        // The partner of a removed coincident constraint is its first point other
                        // than pointToExtend. That point is made coincident with the curve so it
                        // stays on the curve after the end moves.
                        foreach (SketchGeometry geom in con.SketchGeoms)
                        {
                            if (geom is SketchPoint && !geom.Equals(pointToExtend))
                            {
                                point = geom as SketchPoint;
                                break;
                            }
                        }

                        if (null != point)
                        {
                            List<SketchGeometry> ptList = new List<SketchGeometry>();
                            ptList.Add(point);
                            ptList.Add(mCurveToExtend);
                            newAddedCons.Add(ConstraintUtil.CreateGeomConstraint(SketchGeomConstraintType.eCOINCIDENT, ptList, Sketch, false));
                        }
                    }
                }
            }

            // If the point has more curves connected to it, make them coincident
            // This is when the user selects the middle point and moved the point
            // in a straight line
            if (pointToExtend.CurveUses.Count > 1)
            {
                // When the old end joins this curve to at least one other curve, the old point
                // itself is held on the extended curve.
                List<SketchGeometry> ptList = new List<SketchGeometry>();
                ptList.Add(pointToExtend);
                ptList.Add(mCurveToExtend);
                newAddedCons.Add(ConstraintUtil.CreateGeomConstraint(SketchGeomConstraintType.eCOINCIDENT, ptList, Sketch, false));
            }

            // Removals and additions go into separate transactions, and no create transaction is
            // made when nothing was added.
            if (newAddedCons.Count > 0)
            {
                CreateConstraintsTransaction ct = new CreateConstraintsTransaction(Sketch, newAddedCons);
            }
        }

        /// <summary>
        /// Curve overload: removes every constraint ConstraintUtil reports for the curve and
        /// records them in one transaction.
        /// </summary>
        private void RemoveConstraints(SketchCurve curveToExtend)
        {
            if (!Sketch.UseNewSketchConstraint) return;

            List<SketchGeomConstraint> removedCons = new List<SketchGeomConstraint>();
            ConstraintUtil.RemoveConstraints(curveToExtend, removedCons);
            if (removedCons.Count > 0)
            {
                RemoveConstraintsTransaction rt = new RemoveConstraintsTransaction(Sketch, removedCons);
            }
        }

        /// <summary>
        /// Removes coincident and midpoint constraints that reference both replacePoint and the
        /// curve being extended.
        /// </summary>
        private void RemoveCoincidentConstraint(SketchPoint replacePoint)
        {
            if (!Sketch.UseNewSketchConstraint) return;
            if (Sketch.GeomConstraints.Count > 0)
            {
                List<SketchGeomConstraint> removedCons = new List<SketchGeomConstraint>();
                foreach (SketchGeomConstraint con in Sketch.GeomConstraints)
                {
                    if (con.ConstraintType == SketchGeomConstraintType.eCOINCIDENT
                        || con.ConstraintType == SketchGeomConstraintType.eMIDPOINT)
                    {
                        if (con.SketchGeoms.Contains(replacePoint)
                            && con.SketchGeoms.Contains(mCurveToExtend))
                        {
                            removedCons.Add(con);
                        }
                    }
                }

                // Matches are gathered first and removed in a second loop, so the collection being
                // enumerated is not changed during the scan.
                if (removedCons.Count > 0)
                {
                    foreach (SketchGeomConstraint con in removedCons)
                    {
                        Sketch.GeomConstraints.Remove(con);
                    }

                    RemoveConstraintsTransaction rt = new RemoveConstraintsTransaction(Sketch, removedCons);
                }
            }
        }
    }
}
