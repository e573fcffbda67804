using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// This request class is to trim/extend a curve.
    /// </summary>
    public class TrimSketchRequest : SketchingRequest
    {
        /// <summary>
        /// Set only through the write-only Curve property; Execute and every Process method
        /// dereference it without a null check, so it must be assigned before Execute runs.
        /// </summary>
        private SketchCurve mCurveToTrim;

        /// <summary>
        /// Default constructor
        /// </summary>
        public TrimSketchRequest()
        {

        }

        /// <summary>
        /// Constructor with request data. 
        /// </summary>
        /// <param name="reqData">request data</param>
        public TrimSketchRequest(TrimExtendSketchRequestData reqData)
            : base(reqData)
        {
        }

        #region Public Properties

        /// <summary>
        /// Input curve to trim
        /// </summary>
        public SketchCurve Curve
        {
            set
            {
                mCurveToTrim = value;
            }

        }
        #endregion

        #region Public Methods

        ///<inheritdoc/>
        public override void Execute(ref FreewayStatus status)
        {
            //Deriving the type of curve to trim.
            if (mCurveToTrim is SketchCircArc)
            {
               // A full circle has no real start or end, so every trim kind on it becomes a single
               // arc from the HiPoint to the LoPoint.
               if (((SketchCircArc)mCurveToTrim).CircArc3d.isClosed())
               {
                   ProcessClosedCurve();
               }
               else
               {
                    ProcessNonClosedCurve();
               }
            }
            else if (mCurveToTrim is SketchEllipArc)
            {
               if (((SketchEllipArc)mCurveToTrim).EllipArc3d.isClosed())
               {
                   ProcessClosedCurve();
               }
               else
               {
                   ProcessNonClosedCurve();
               }
            }
            else if(mCurveToTrim is SketchSpline)
            {
               // Splines are rebuilt from a trimmed NURBS curve and a filtered fit-point list
               // rather than by moving endpoints, so they take their own path.
               ProcessSpline();
            }
            else
            {
               // Anything else, such as a line, is treated as open and goes through the
               // start/end/mid handling.
               ProcessNonClosedCurve();
            }

            // Runs after every branch, including the early return in the mid trim when the curve
            // type is not recognised.
            ConstraintUtil.UpdateSketchConstraints(Sketch);
        }
        #endregion 

        #region Private Methods

        #region Processing
        /// <summary>
        /// Trims a non closed curve. This curve can be a line, an arc or an ellipse curve.
        /// </summary>
        private void ProcessNonClosedCurve()
        {
            // The request data must be a TrimExtendSketchRequestData; the "as" cast gives null
            // otherwise, and the next line would then throw.
            TrimExtendSketchRequestData reqData = mRequestData as TrimExtendSketchRequestData;
            TrimExtendInference inference = reqData.Inference;
            Sketch sketch = mCurveToTrim.Sketch;
            //Start Point Trim 
            if (inference.TrimType == TrimType.eStart)
            {
                SketchPoint oldStartPoint = mCurveToTrim.StartPoint;

                //Get the new start point from the sketch
                SketchPoint newStartpoint = sketch.GetSketchPointForPosition(inference.HiPoint);
                // Reuses a sketch point already at the trim position so curves stay joined there.
                // Only a new point needs a constraint tying it to the cutting geometry, while a
                // reused point drops its coincidence with this curve, because it now becomes the
                // curve's endpoint.
                if (newStartpoint == null)
                {
                    newStartpoint = new SketchPoint(inference.HiPoint, sketch);
                    //Add the point coincident constraint
                    AddCoincidentConstraint(inference, newStartpoint);
                }
                else
                {
                    //Remove coincident constraint
                    RemoveCoincidentConstraint(newStartpoint);
                }

                // Constraints on the old start point are removed before the point is swapped,
                // while mCurveToTrim.StartPoint still refers to it.
                RemoveConstraints(mCurveToTrim.StartPoint);

                //Update the curve start point with new start point.
                mCurveToTrim.StartPoint = newStartpoint;

                //Transactions, updates internal lists of the sketch curves and points.
                new SketchTrimExtendTransaction(FreewayDocument, mCurveToTrim, oldStartPoint, newStartpoint, false);

                //remove old point which is no longer referenced by any curve
                if (oldStartPoint.CurveUses.Count == 0 && (!oldStartPoint.CanExistWithoutCurveUses))
                {
                    oldStartPoint.Sketch.Points.Remove(oldStartPoint);
                }
            }
            //End point trim
            else if (inference.TrimType == TrimType.eEnd)
            {
                SketchPoint oldEndPoint = mCurveToTrim.EndPoint;

                //Get the end point from sketch
                SketchPoint newEndpoint = sketch.GetSketchPointForPosition(inference.LoPoint);
                if (newEndpoint == null)
                {
                    newEndpoint = new SketchPoint(inference.LoPoint, sketch);
                    //Add the point coincident constraint
                    AddCoincidentConstraint(inference, newEndpoint);
                }
                else
                {
                    //Remove coincident constraint
                    RemoveCoincidentConstraint(newEndpoint);
                }

                // Same order as the start trim: strip the old endpoint's constraints, then swap
                // the point, then record the transaction.
                RemoveConstraints(mCurveToTrim.EndPoint);

                mCurveToTrim.EndPoint = newEndpoint;

                // Transactions, updates internal lists of the sketch curves and points.
                new SketchTrimExtendTransaction(FreewayDocument, mCurveToTrim, oldEndPoint, newEndpoint, false);

                // Remove old point which is no longer referenced by any curve
                if (oldEndPoint.CurveUses.Count == 0 && (!oldEndPoint.CanExistWithoutCurveUses))
                {
                    oldEndPoint.Sketch.Points.Remove(oldEndPoint);
                }
            }
            else if (inference.TrimType == TrimType.eMid)
            {

                // Get the mid points from sketch
                SketchPoint firstEndPoint = sketch.GetSketchPointForPosition(inference.LoPoint);
                // A mid trim keeps the parts from the start to LoPoint and from HiPoint to the
                // end, and removes the span between LoPoint and HiPoint.
                if (firstEndPoint == null)
                {
                    firstEndPoint = new SketchPoint(inference.LoPoint, sketch);
                    //Add the point coincident constraint
                    AddCoincidentConstraint(inference, firstEndPoint);
                }
                else
                {
                    //Remove coincident constraint
                    RemoveCoincidentConstraint(firstEndPoint);
                }

                SketchPoint secondEndPoint = sketch.GetSketchPointForPosition(inference.HiPoint);
                if (secondEndPoint == null)
                {
                    secondEndPoint = new SketchPoint(inference.HiPoint, sketch);
                    //Add the point coincident constraint
                    AddCoincidentConstraint(inference, secondEndPoint);
                }
                else
                {
                    //Remove coincident constraint
                    RemoveCoincidentConstraint(secondEndPoint);
                }
             
                #region Creating new curves

                if (mCurveToTrim is SketchLine)
                {
                    SketchLine line = (SketchLine)mCurveToTrim;
                    // The original endpoints are shared with the pieces, so whatever else is
                    // attached at those ends stays connected.
                    SketchLine newLine1 = new SketchLine(line.StartPoint, firstEndPoint);
                    // Create the first line
                    new CreateCurvesTransaction(FreewayDocument, newLine1, false);
                    // Replace constraints
                    ReplaceConstraints(line, newLine1);
                    
                    SketchLine newLine2 = new SketchLine( secondEndPoint , line.EndPoint);
                    // Create the second line
                    new CreateCurvesTransaction(FreewayDocument, newLine2, false);
                    // Replace constraints
                    ReplaceConstraints(line, newLine2);

                    // The two pieces come from one line, so a collinear constraint keeps them on a
                    // common line after the cut.
                    AddColinearConstraint(newLine1, newLine2);
                }
                else if (mCurveToTrim is SketchCircArc)
                {
                    SketchCircArc arc = (SketchCircArc)mCurveToTrim;
                    // Both pieces reuse the original centre and normal, so they stay on the same
                    // circle.
                    SketchCircArc newArc1 = new SketchCircArc(arc.CenterPoint, arc.CircArc3d.normal,  arc.StartPoint , firstEndPoint);

                    // Create the first arc
                    new CreateCurvesTransaction(FreewayDocument, newArc1, false);
                    // Replace constraints
                    ReplaceConstraints(arc, newArc1);

                    SketchCircArc newArc2 = new SketchCircArc(arc.CenterPoint, arc.CircArc3d.normal, secondEndPoint, arc.EndPoint);
                  
                    // Create the second Arc
                    new CreateCurvesTransaction(FreewayDocument, newArc2, false);
                    // Replace constraints
                    ReplaceConstraints(arc, newArc2);
                }
                else if (mCurveToTrim is SketchEllipArc)
                {
                    SketchEllipArc arc = (SketchEllipArc)mCurveToTrim;
                    // The pieces keep the original centre and axes, so they stay on the same
                    // ellipse.
                    SketchEllipArc newArc1 = new SketchEllipArc(arc.CenterPoint, arc.EllipArc3d.majorAxis, arc.EllipArc3d.minorAxis, arc.StartPoint, firstEndPoint);
                    
                    // create the first ellipse arc
                    new CreateCurvesTransaction(FreewayDocument, newArc1, false);
                    // Replace constraints
                    ReplaceConstraints(arc, newArc1);

                    SketchEllipArc newArc2 = new SketchEllipArc(arc.CenterPoint, arc.EllipArc3d.majorAxis, arc.EllipArc3d.minorAxis, secondEndPoint, arc.EndPoint);
                    // create the second ellipse arc
                    new CreateCurvesTransaction(FreewayDocument, newArc2, false);
                    // Replace constraints
                    ReplaceConstraints(arc, newArc2);
                }
                else
                {
                    // don't even delete it since we could not fit it.
                    return;
                }
                #endregion
                // Delete the curve to trim
                DeleteCurveToTrim();
            }
            else if (inference.TrimType == TrimType.eDelete)
            {
                DeleteCurveToTrim();
            }
        }

        /// <summary>
        /// Trims a closed curve. Closed curve could only be an arc or an ellipse
        /// </summary>
        private void ProcessClosedCurve()
        {
            if (mCurveToTrim is SketchCircArc)
            {
                SketchCircArc circle = (SketchCircArc) mCurveToTrim;
                TrimExtendSketchRequestData reqData = mRequestData as TrimExtendSketchRequestData;
                TrimExtendInference inference = reqData.Inference;
                Sketch sketch = mCurveToTrim.Sketch;

                if (inference.TrimType == TrimType.eStart || inference.TrimType == TrimType.eEnd || inference.TrimType == TrimType.eMid)
                {
                    // Get the first end point from sketch
                    SketchPoint firstEndPoint = sketch.GetSketchPointForPosition(inference.LoPoint);
                    // Unlike the open-curve path, an existing point found here keeps its
                    // coincident constraints.
                    if (firstEndPoint == null)
                    {
                        firstEndPoint = new SketchPoint(inference.LoPoint, sketch);
                        //Add the point coincident constraint
                        AddCoincidentConstraint(inference, firstEndPoint);
                    }

                    // Get the second end point from sketch
                    SketchPoint secondEndPoint = sketch.GetSketchPointForPosition(inference.HiPoint);
                    if (secondEndPoint == null)
                    {
                        secondEndPoint = new SketchPoint(inference.HiPoint, sketch);
                        //Add the point coincident constraint
                        AddCoincidentConstraint(inference, secondEndPoint);
                    }

                    #region Create new curves
                    // The endpoints are given as HiPoint then LoPoint, so the kept arc runs from
                    // HiPoint round to LoPoint and leaves out the span between LoPoint and
                    // HiPoint. Start, end and mid trims all give this same result on a closed
                    // curve.
                    SketchCircArc newArc = new SketchCircArc(circle.CenterPoint , circle.CircArc3d.normal , secondEndPoint  , firstEndPoint );
                    new CreateCurvesTransaction(FreewayDocument, newArc, false);
                    // Replace constraints
                    ReplaceConstraints(mCurveToTrim, newArc);

                    #endregion
                    // Delete the curve to trim
                    DeleteCurveToTrim();
                }
                else if (inference.TrimType == TrimType.eDelete)
                {
                    DeleteCurveToTrim();
                    return;
                }
            }
            else if (mCurveToTrim is SketchEllipArc)
            {
                SketchEllipArc ellipse = (SketchEllipArc)mCurveToTrim;
                TrimExtendSketchRequestData reqData = mRequestData as TrimExtendSketchRequestData;
                TrimExtendInference inference = reqData.Inference;
                Sketch sketch = mCurveToTrim.Sketch;

                if (inference.TrimType == TrimType.eStart || inference.TrimType == TrimType.eEnd || inference.TrimType == TrimType.eMid)
                {
                    // Get the first end point from sketch
                    SketchPoint firstEndPoint = sketch.GetSketchPointForPosition(inference.LoPoint);
                    if (firstEndPoint == null)
                    {
                        firstEndPoint = new SketchPoint(inference.LoPoint, sketch);
                        //Add the point coincident constraint
                        AddCoincidentConstraint(inference, firstEndPoint);
                    }

                    // Get the second end point from sketch
                    SketchPoint secondEndPoint = sketch.GetSketchPointForPosition(inference.HiPoint);
                    if (secondEndPoint == null)
                    {
                        secondEndPoint = new SketchPoint(inference.HiPoint, sketch);
                        //Add the point coincident constraint
                        AddCoincidentConstraint(inference, secondEndPoint);
                    }

                    #region Create new curves
                    // The same endpoint order as the circle case: the kept arc runs from HiPoint
                    // to LoPoint.
                    SketchEllipArc newArc = new SketchEllipArc(ellipse.CenterPoint, ellipse.EllipArc3d.majorAxis, ellipse.EllipArc3d.minorAxis, secondEndPoint, firstEndPoint);


                    new CreateCurvesTransaction(FreewayDocument, newArc, false);
                    // Replace constraints
                    ReplaceConstraints(mCurveToTrim, newArc);
                    #endregion
                    // Delete the curve to trim
                    DeleteCurveToTrim();
                }
                else if (inference.TrimType == TrimType.eDelete)
                {
                    DeleteCurveToTrim();
                }
            }
        }

        /// <summary>
        /// Checks whether the intersection point is a fit point of the given spline.
        /// </summary>
        /// <param name="intPt"></param>
        /// <param name="splineToTrim"></param>
        /// <returns></returns>
        private bool isSplineFitPoint(Point3d intPt, SketchSpline splineToTrim)
        {
            List<SketchPoint> fitPoints = splineToTrim.FitPoints;
            foreach (var pt in fitPoints)
            {
                // The match uses tolerance, so an intersection within Tol.defaultTol of a fit
                // point is not added again as a second fit point.
                if (pt.Position.isEqualTo(intPt, Tol.defaultTol))
                {
                    return true;
                }
            }
            return false;
        }
       
        /// <summary>
        /// Trims a spline
        /// </summary>
        private void ProcessSpline()
        {
            TrimExtendSketchRequestData reqData = mRequestData as TrimExtendSketchRequestData;
            TrimExtendInference inference = reqData.Inference;
            SketchSpline splineToTrim = (SketchSpline)mCurveToTrim;
            List<Point3d> pointsList = new List<Point3d>();
            List<int> pointsIndex = new List<int>();
            
            if (inference.TrimType == TrimType.eStart)
            {
                // A start trim keeps the span from HiParam up to InputHiParam, so the cut point
                // becomes the first fit point (index 0).
                double loParam  = inference.HiParam;
                double hiParam  = inference.InputHiParam;
                Point3d intPt = inference.HiPoint;
                if (!isSplineFitPoint(intPt, splineToTrim))
                {
                    pointsList.Add(intPt);
                    pointsIndex.Add(0);
                }
                SketchSpline newSpline = CreateSplinePiece(inference, splineToTrim, loParam, hiParam, pointsList, pointsIndex);

                new CreateCurvesTransaction(FreewayDocument, newSpline, false);
                DeleteCurveToTrim();

            }
            else if (inference.TrimType == TrimType.eEnd)
            {
                // An end trim keeps the span from InputLoParam to LoParam, and the cut point is
                // appended as the last fit point (index -1).
                double loParam = inference.InputLoParam;
                double hiParam = inference.LoParam;
                Point3d intPt = inference.LoPoint;
                if (!isSplineFitPoint(intPt, splineToTrim))
                {
                    pointsList.Add(intPt);
                    pointsIndex.Add(-1);
                }
                SketchSpline newSpline = CreateSplinePiece(inference, splineToTrim, loParam, hiParam, pointsList, pointsIndex);

                new CreateCurvesTransaction(FreewayDocument, newSpline, false);
                DeleteCurveToTrim();
            }
            else if (inference.TrimType == TrimType.eMid)
            {
                NurbCurve3d curveToTrim = (NurbCurve3d)splineToTrim.Curve3d;
                Point3d start = curveToTrim.evalPoint(curveToTrim.interval.lower);
                Point3d end = curveToTrim.evalPoint(curveToTrim.interval.upper);
                // An open spline splits into two pieces. On a closed spline, where the start and
                // end coincide, it becomes a single piece that wraps from HiParam through the seam
                // to LoParam.
                if (start.distanceTo(end) > Tol.defaultTol.equalPoint)
                {
                    //create First Spline
                    double firstLoParam = inference.InputLoParam;
                    double firstHiParam = inference.LoParam;
                    Point3d firstIntPt = inference.LoPoint;
                    
                    if (!isSplineFitPoint(firstIntPt, splineToTrim))
                    {
                        pointsList.Add(firstIntPt);
                        pointsIndex.Add(-1);
                    }
                    SketchSpline firstSpline = CreateSplinePiece(inference, splineToTrim, firstLoParam, firstHiParam, pointsList, pointsIndex);
                    new CreateCurvesTransaction(FreewayDocument, firstSpline, false);
                    
                    // create second spline
                    double secondLoParam = inference.HiParam;
                    double secondHiParam = inference.InputHiParam;
                    Point3d secondIntPt = inference.HiPoint;
                    // The lists are shared with the first piece, so they are cleared before they
                    // are reused.
                    pointsList.Clear();
                    pointsIndex.Clear();
                    if (!isSplineFitPoint(secondIntPt, splineToTrim))
                    {
                        pointsList.Add(secondIntPt);
                        pointsIndex.Add(0);
                    }
                    SketchSpline secondSpline = CreateSplinePiece(inference, splineToTrim, secondLoParam, secondHiParam, pointsList, pointsIndex);
                    new CreateCurvesTransaction(FreewayDocument, secondSpline, false);
                }

                else
                {
                    if (!isSplineFitPoint(inference.HiPoint, splineToTrim))
                    {
                        pointsList.Add(inference.HiPoint);
                        pointsIndex.Add(0);
                    }
                    if (!isSplineFitPoint(inference.LoPoint, splineToTrim))
                    {
                        pointsList.Add(inference.LoPoint);
                        pointsIndex.Add(-1);
                    }
                    // Here loParam is greater than hiParam, which makes CreateSplinePiece take its
                    // wrap-around branch.
                    SketchSpline newSpline = CreateSplinePiece(inference, splineToTrim, inference.HiParam, inference.LoParam, pointsList, pointsIndex);
                    new CreateCurvesTransaction(FreewayDocument, newSpline, false);
                }
                DeleteCurveToTrim();
            }
            else if (inference.TrimType == TrimType.eDelete)
            {
                DeleteCurveToTrim();
            }

        }

        /// <summary>
        /// Create a spline curve with the trimmed curve
        /// </summary>
        /// <param name="inference"></param>
        /// <param name="splineToTrim"></param>
        /// <param name="loParam"> low parameter</param>
        /// <param name="hiParam"> high parameter</param>
        /// <param name="pointsList"> points to be added to the fit points</param>
        /// <param name="pointsIndex"> index of the points to keep the fit points order</param>
        /// <returns></returns>
        private SketchSpline CreateSplinePiece(TrimExtendInference inference, SketchSpline splineToTrim, double loParam, double hiParam, List<Point3d> pointsList, List<int> pointsIndex)
        {
            //trim the nurb curve
            NurbCurve3d newNurbCurve = inference.GetTrimmedCurve((NurbCurve3d)splineToTrim.Curve3d, loParam, hiParam);

            // Each fit point is located by its parameter on the original curve. The loop assumes
            // the fit points are ordered by increasing parameter, because it stops at the first
            // one past the range.
            List<SketchPoint> fitPoints = splineToTrim.FitPoints;
            NurbCurve3d curveToTrim = splineToTrim.NurbCurve3d;
            Sketch sketch = mCurveToTrim.Sketch;
            List<SketchPoint> listPoints = new List<SketchPoint>();
            
            // get the fit points for the new curve
            if (loParam < hiParam)
            {
                for (int i = 0; i < fitPoints.Count; i++)
                {
                    SketchPoint fpt = fitPoints[i];
                    double param = curveToTrim.paramOf(fpt.Position);
                    // A fit point just below loParam, within equalPoint, still counts as inside
                    // the range.
                    if (loParam - param > Tol.defaultTol.equalPoint)
                    {
                        continue;
                    }
                    if (param > hiParam)
                        break;
                    listPoints.Add(fitPoints[i]);
                }
            }
            else
            {
                // get the first part of the fitpoints
                for (int i = 0; i < fitPoints.Count; i++)
                {
                    SketchPoint fpt = fitPoints[i];
                    double param = curveToTrim.paramOf(fpt.Position);
                    if (loParam - param > Tol.defaultTol.equalPoint)
                    {
                        continue;
                    }
                    listPoints.Add(fitPoints[i]);
                }
                //append the second part of the fitpoints
                for (int i = 0; i < fitPoints.Count; i++)
                {
                    SketchPoint fpt = fitPoints[i];
                    double param = curveToTrim.paramOf(fpt.Position);
                    // A fit point just above hiParam, within equalPoint, still counts as inside
                    // the range.
                    if (param - hiParam > Tol.defaultTol.equalPoint)
                    {
                        break;
                    }
                    listPoints.Add(fitPoints[i]);
                }
            }

            //Add the new points, if any           
            for (int i = 0; i < pointsList.Count; ++i)
            {
                SketchPoint newPnt = sketch.GetSketchPointForPosition(pointsList[i]);
                if (newPnt == null)
                {
                    newPnt = new SketchPoint(pointsList[i], sketch);
                    AddCoincidentConstraint(inference, newPnt);
                }
                int idx = pointsIndex[i];
                if ( idx >= 0)
                {
                    // An index of 0 puts the cut point at the front. A negative index appends it
                    // at the end.
                    listPoints.Insert(idx, newPnt);
                }
                else
                {
                    listPoints.Add(newPnt);
                }
            }            

            //create the new Spline curve.
            SketchSpline newSpline = new SketchSpline(sketch, newNurbCurve, listPoints, false);
            // mCurveToTrim is used rather than splineToTrim. The two are the same object in every
            // caller.
            ReplaceConstraints(mCurveToTrim, newSpline);
           
            return newSpline;
        }

        /// <summary>
        /// Deletes the curve to trim
        /// </summary>
        private void DeleteCurveToTrim()
        {

            FreewayComponent fwComponent = mCurveToTrim.Sketch.ComponentDefinition as FreewayComponent;
            List<SketchCurve> curve2Delete = new List<SketchCurve>(1);
            curve2Delete.Add(mCurveToTrim);
            
            List<SketchPoint> point2Delete = new List<SketchPoint>();
            // A delete nominee that other curves still need only loses its use by this curve. Only
            // nominees that are purgeable when this curve is gone get deleted.
            SketchPoints delNominees = mCurveToTrim.DeleteNominees;
            Sketch sketch = mCurveToTrim.Sketch;
            foreach (SketchPoint pt in delNominees)
            {
                // Skips a nominee that appears more than once so it is not removed twice.
                if (point2Delete.Contains(pt))
                    continue;
                if (pt.IsPurgeable(curve2Delete))
                {
                    point2Delete.Add(pt);
                }
                else
                {
                    pt.CurveUses.Remove(mCurveToTrim);
                }
            }

            // The curve and its purgeable points are removed from the sketch before the
            // transaction is built. The transaction receives the same lists, so undo can restore
            // them.
            sketch.Curves.Remove(mCurveToTrim);
            SketchPoints allPoints = sketch.Points;
            {
                {
                    for (int i = 0; i < point2Delete.Count; i++)
                    {
                        SketchPoint pnt = point2Delete[i];
                        allPoints.Remove(pnt);
                        
                    }
                    // Remove all the constraints  
                    RemoveConstraints(mCurveToTrim);
                    // This is a delete operation....
                    new DeleteCurvesTransaction(FreewayDocument, fwComponent, mCurveToTrim.Sketch, curve2Delete, point2Delete, false);

                }
            }
        }

        #endregion Processing

        #region Constraints Utilities
        /// <summary>
        /// This method adds coincident constraints to a newly added sketch point
        /// </summary>
        /// <param name="inference">the inference context used to determine what constraints to add</param>
        /// <param name="replacePoint">new point that is being added</param>
        private void AddCoincidentConstraint(TrimExtendInference inference, SketchPoint replacePoint)
        {
            // Every constraint helper does nothing unless the new constraint system is enabled for
            // the sketch.
            if (!Sketch.UseNewSketchConstraint)
                return;

            List<SketchGeomConstraint> addedConstraints = new List<SketchGeomConstraint>();
            // create point on curve constraints
            SketchGeomConstraint pointCoincidentConstraint = ConstraintUtil.AddCoincidentConstraint(inference, replacePoint);
            if (null != pointCoincidentConstraint)
            {
                addedConstraints.Add(pointCoincidentConstraint);
                // create transaction
                new CreateConstraintsTransaction(Sketch, addedConstraints);
            }
        }
        /// <summary>
        /// Remove coincidence constraint for a given point
        /// </summary>
        /// <param name="replacePoint"></param>
        private void RemoveCoincidentConstraint(SketchPoint replacePoint)
        {
            if (!Sketch.UseNewSketchConstraint)
                return;

            if (Sketch.GeomConstraints.Count > 0)
            {
                List<SketchGeomConstraint> constraintsToDelete = new List<SketchGeomConstraint>();
                foreach (SketchGeomConstraint constraint in Sketch.GeomConstraints)
                {
                    // Only point-on-curve coincidence between this point and the curve being
                    // trimmed is dropped. A point that becomes the curve's endpoint would
                    // otherwise be tied to the same curve twice.
                    if (constraint.ConstraintType == SketchGeomConstraintType.kCoincident ||
                        constraint.ConstraintType == SketchGeomConstraintType.kMidPointCoincident)
                    {
                        // if the constraint references the sketch curve being split
                        // and the end point of the new curve
                        // then remove the constraint
                        if (constraint.SketchGeoms.Contains(replacePoint) &&
                            constraint.SketchGeoms.Contains(mCurveToTrim))
                        {
                            constraintsToDelete.Add(constraint);
                            continue;
                        }
                    }
                }

	            // Removal happens after the loop because the collection cannot change while it is
	            // being enumerated.
	            if (constraintsToDelete.Count > 0)
	            {              
                    // if found a constraint that needs to be removed, remove it from the sketch
	                foreach (SketchGeomConstraint geomConstraint in constraintsToDelete)
	                {
	                    Sketch.GeomConstraints.Remove(geomConstraint);
	                }

	                // then create undoable command to remove it
	                new RemoveConstraintsTransaction(Sketch, constraintsToDelete);
	            }
	        }
        }


        /// <summary>
        /// Convert the Midpoint constraint to Coincident Constraint.
        /// </summary>
        /// <param name="line">Line to be checked for Midpoint</param>
        private void ConvertMidpointToCoincident(SketchLine line)
        {
            if (!Sketch.UseNewSketchConstraint)
                return;

            SketchGeomConstraint constraintToRemove = null;
            // Iterate to find the coincident constraint on the line
            foreach (SketchGeomConstraint constraint in Sketch.GeomConstraints)
            {
                    if (constraint.ConstraintType == SketchGeomConstraintType.kMidPointCoincident &&
                        constraint.SketchGeoms.Contains(line))
                    {
                        // This assumes the first geometry of a midpoint constraint is the point;
                        // if it is not, pnt is null and the next line throws.
                        SketchPoint pnt = constraint.SketchGeoms[0] as SketchPoint;
                        if (line.LineSeg3d.isOn(pnt.Position, Tol.defaultTol))
                        {
                            constraintToRemove = constraint;
                        }
                    }
            }
            // if found the constraint, convert it to coincident constraint
            {
                if (constraintToRemove != null)
                {
                    List<SketchGeometry> sketchGeometries = constraintToRemove.SketchGeoms;
                    // The conversion happens only when the replacement could be created, so a
                    // failure leaves the midpoint constraint in place.
                    SketchGeomConstraint convertedConstraint = ConstraintUtil.CreateGeomConstraint(SketchGeomConstraintType.kCoincident, sketchGeometries, Sketch, false);
                    {
                        if (null != convertedConstraint)
                        {
                            // remove the midpoint constraint from sketch
                            Sketch.GeomConstraints.Remove(constraintToRemove);
                            // undo-able command to remove points
                            List<SketchGeomConstraint> constraintsToRemove = new List<SketchGeomConstraint>();
                            constraintsToRemove.Add(constraintToRemove);
                            new RemoveConstraintsTransaction(Sketch, constraintsToRemove);
                            // undo-able command to create constraint
                            List<SketchGeomConstraint> constraintsToCreate = new List<SketchGeomConstraint>();
                            constraintsToCreate.Add(convertedConstraint);
                            new CreateConstraintsTransaction(Sketch, constraintsToCreate);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add collinear constraint
        /// </summary>
        /// <param name="line1">First line to be constrained </param>
        /// <param name="line2">Second line to be constrained</param>
        private void AddColinearConstraint(SketchLine line1, SketchLine line2)
        {
            if (!Sketch.UseNewSketchConstraint)
                return;
            List<SketchGeometry> geometries = new List<SketchGeometry>();
            geometries.Add( line1 );
            geometries.Add( line2 );
            List<SketchGeomConstraint> constraintsToCreate = new List<SketchGeomConstraint>();
            SketchGeomConstraint convertedConstraint = ConstraintUtil.CreateGeomConstraint(SketchGeomConstraintType.kCollinear, geometries, Sketch, false);
            {
                if (null != convertedConstraint)
                {
                    constraintsToCreate.Add(convertedConstraint);
                    // undo-able command to create constraint
                    new CreateConstraintsTransaction(Sketch, constraintsToCreate);
                }
            }
        }

        /// <summary>
        /// Replaces the constraints on a removed sketch curve and a new replacement sketch curve
        /// </summary>
        /// <param name="curveToTrim">input curve to trim</param>
        /// <param name="replacementCurve">replacement curve created by trim operation</param>
        private void ReplaceConstraints(SketchCurve curveToTrim, SketchCurve replacementCurve)
        {
            if (!Sketch.UseNewSketchConstraint)
                return;

            List<SketchGeomConstraint> removeConstraints = new List<SketchGeomConstraint>();
            List<SketchGeomConstraint> replaceConstraints = new List<SketchGeomConstraint>();

            // ConstraintUtil fills both lists: constraints that no longer apply, and constraints
            // moved onto the replacement curve. Each list is recorded only when it is non-empty.
            ConstraintUtil.ReplaceConstraints(curveToTrim, replacementCurve, removeConstraints, replaceConstraints);

            if (removeConstraints.Count > 0)
            {
                new RemoveConstraintsTransaction(Sketch, removeConstraints);
            }

            if (replaceConstraints.Count > 0)
            {
                new ReplaceConstraintsTransaction(Sketch, curveToTrim, replacementCurve, replaceConstraints);
            }
        }

        /// <summary>
        /// Remove the constraints of given sketch point
        /// </summary>
        /// <param name="pointToTrim">Point which constraints to be removed</param>
        private void RemoveConstraints(SketchPoint pointToTrim)
        {
            if (!Sketch.UseNewSketchConstraint)
                return;

            List<SketchGeomConstraint> removeConstraints = new List<SketchGeomConstraint>();

            ConstraintUtil.RemoveConstraints(pointToTrim, removeConstraints);

            if (removeConstraints.Count > 0)
            {
                new RemoveConstraintsTransaction(Sketch, removeConstraints);
            }
        }

        /// <summary>
        /// Remove the constraints of a given curve
        /// </summary>
        /// <param name="curveToTrim">curve which constraints to be removed.</param>
        private void RemoveConstraints(SketchCurve curveToTrim)
        {
            if (!Sketch.UseNewSketchConstraint)
                return;

            List<SketchGeomConstraint> removeConstraints = new List<SketchGeomConstraint>();

            // This uses the mCurveToTrim field, not the parameter. Every caller passes
            // mCurveToTrim.
            ConstraintUtil.RemoveConstraints(mCurveToTrim, removeConstraints);

            if (removeConstraints.Count > 0)
            {
                new RemoveConstraintsTransaction(Sketch, removeConstraints);
            }
        }

        #endregion
        #endregion Private Methods
    }

}
