/*
 * Records the result of a sketch drag solved by a DCM2Solver as undoable drag items. Execute reads
 * the geometries the solver changed and wraps each point, circular arc, elliptical arc or spline
 * in a matching DragItem. If a point was dropped onto another, it merges the two by rewiring
 * curves, geometric constraints and dimension constraints onto the surviving point; in
 * new-constraint mode, non-shareable points are instead joined by a coincident constraint. All
 * items go into one FIDragSketchTransaction, whose Undo and Redo replay them. SetReplacePoint and
 * SetDimToEdit only take effect if called before Execute, and UpdateGeomConstraints needs the
 * transaction that Execute creates.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Framework;
using Autodesk.Catalyst.Freeway.Components.Core;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

using Autodesk.Catalyst.Freeway.Components.FIDCM2Solver;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Holds constraints added during a drag. Undo removes each one from the sketch's
    /// GeomConstraints and Redo adds each one back, and both then call UpdateGeomConstraint.
    /// </summary>
    public class CreateConstraintsItem : DragItem
    {
        public CreateConstraintsItem(List<SketchGeomConstraint> constraints, Sketch sketch)
        {
            mConstraints = constraints;
            mSketch = sketch;
        }

        /// <summary>Fixed cost reported for the item, as the part's transactions report theirs.</summary>
        public override uint Size
        {
            get { return 100; }
        }

        private List<SketchGeomConstraint> mConstraints;
        private Sketch mSketch;

        public override void Undo()
        {
            // With an empty list nothing changes, so the UpdateGeomConstraint call is skipped as
            // well.
            if (mConstraints.Count > 0)
            {
                foreach (SketchGeomConstraint cons in mConstraints)
                {
                    mSketch.GeomConstraints.Remove(cons);
                }

                mSketch.UpdateGeomConstraint();
            }
        }
        public override void Redo()
        {
            if (mConstraints.Count > 0)
            {
                foreach (SketchGeomConstraint cons in mConstraints)
                {
                    mSketch.GeomConstraints.Add(cons);
                }

                mSketch.UpdateGeomConstraint();
            }

        }
    }
    /// <summary>
    /// Reverses a point substitution inside geometric constraints. Execute builds it with the
    /// points swapped (the surviving point as pointToReplace), so Undo puts the original point back
    /// into every constraint that references the survivor.
    /// </summary>
    public class ReplaceGeomConstraintItem : DragItem
    {
        public ReplaceGeomConstraintItem(SketchPoint pointToReplace, SketchPoint replacementPoint)
        {
            mPointToReplace = pointToReplace;
            mReplacementPoint = replacementPoint;
        }

        /// <summary>Fixed cost reported for the item, as the part's transactions report theirs.</summary>
        public override uint Size
        {
            get { return 100; }
        }

        private SketchPoint mPointToReplace;
        private SketchPoint mReplacementPoint;

        public override void Undo()
        {
            if (null != mPointToReplace && null != mReplacementPoint)
            {
                Sketch sketch = mPointToReplace.Sketch;
                // The substitution only happens when both points belong to the same sketch.
                if (null != sketch &&
                    mReplacementPoint.Sketch == sketch)
                {
                    List<SketchGeomConstraint> constraints = new List<SketchGeomConstraint>();

                    // Matching constraints are gathered into a separate list first, and only that
                    // list's entries are edited.
                    foreach (SketchGeomConstraint cons in sketch.GeomConstraints)
                    {
                        if (cons.SketchGeoms.Contains(mPointToReplace))
                        {
                            constraints.Add(cons);
                        }
                    }
                    foreach (SketchGeomConstraint cons in constraints)
                    {
                        List<SketchGeometry> currentGeoms = new List<SketchGeometry>(cons.SketchGeoms);

                        // For the circle-circle tangent type, index 0 is overwritten in place, so
                        // the list keeps its order. Every other type removes the old point and
                        // appends the new one, which leaves the new point at the end.
                        if (cons.ConstraintType == SketchGeomConstraintType.kTangentCircCicrCon)
                        {
                            cons.SketchGeoms[0] = mReplacementPoint;
                        }
                        else
                        {
                            cons.SketchGeoms.Remove(mPointToReplace);
                            cons.SketchGeoms.Add(mReplacementPoint);
                        }

                    }
                    // Swapping the two fields makes a later Undo call apply the opposite
                    // substitution.
                    SketchPoint tmp = mPointToReplace;
                    mPointToReplace = mReplacementPoint;
                    mReplacementPoint = tmp;
                }

                // This runs whenever both points are non-null and the point has a sketch, even
                // when the sketch match check above failed.
                if (null != sketch)
                {
                    sketch.UpdateGeomConstraint();
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as ReplaceGeomConstraintItem, but for dimension constraints. It edits only the
    /// list that ReplaceDimConstraints captured during Execute and does not rescan the sketch.
    /// </summary>
    public class ReplaceDimConstraintItem : DragItem
    {
        public ReplaceDimConstraintItem(SketchPoint pointToReplace, SketchPoint replacementPoint, List<SketchDimConstraint> constraints)
        {
            mPointToReplace = pointToReplace;
            mReplacementPoint = replacementPoint;
            mConstraints = constraints;
        }

        /// <summary>Fixed cost reported for the item, as the part's transactions report theirs.</summary>
        public override uint Size
        {
            get { return 100; }
        }

        private SketchPoint mPointToReplace;
        private SketchPoint mReplacementPoint;
        private List<SketchDimConstraint> mConstraints;

        public override void Undo()
        {
            SketchPoint pointToReplace = mPointToReplace;
            if (null != pointToReplace && null != mReplacementPoint)
            {
                Sketch sketch = pointToReplace.Sketch;
                if (null != sketch && mReplacementPoint.Sketch == sketch)
                {
                    foreach (SketchDimConstraint dim in mConstraints)
                    {
                        // If both Geom1 and Geom2 match the point, only Geom1 is reassigned,
                        // because of the else branch.
                        if (dim.Geom1 == mPointToReplace)
                        {
                            dim.Geom1 = mReplacementPoint;
                        }
                        else if(dim.Geom2 == mPointToReplace)
                        {
                            dim.Geom2 = mReplacementPoint;
                        }
                    }

                    SketchPoint tmp = mPointToReplace;
                    mPointToReplace = mReplacementPoint;
                    mReplacementPoint = tmp;
                }

                // UpdatePinnedDim runs whenever the point has a sketch, even when the same-sketch
                // check above failed.
                if (null != sketch)
                {
                    sketch.UpdatePinnedDim();
                }
            }
        }
    }

    /// <summary>
    /// Turns one solver drag step into a transaction, optionally merging two points and recording a
    /// dimension edit.
    /// </summary>
    public class FIDragSketchRequest : FIModificationRequest
    {
        private DCM2Solver mSolver;
        private SketchPoint mPointToReplace;
        private SketchPoint mReplacementPoint;
        private List<SketchCurve> mCurvesToModify;
        private FIDragSketchTransaction mTransaction;
        private List<SketchGeomConstraint> mConstraints;
        private SketchDimConstraint mDimToEdit;
        /// <summary>
        /// Original dimension value, handed to FIEditDimansionTransaction so its Undo can restore
        /// it.
        /// </summary>
        private double mOriginalValueForDimEdit;
        public FIDragSketchRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, DCM2Solver solver)
            : base(gcDocument, gcComponent)
        {
            try
            {
                mSolver = solver;
                mPointToReplace = null;
                mReplacementPoint = null;
                mCurvesToModify = null;
                mTransaction = null;
                mConstraints = null;
                mDimToEdit = null;
                mOriginalValueForDimEdit = 0;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Both points must be non-null, or Execute performs no merge.
        /// </summary>
        public void SetReplacePoint(SketchPoint pointToReplace, SketchPoint replacementPoint)
        {
            mPointToReplace = pointToReplace;
            mReplacementPoint = replacementPoint;
        }

        public void SetDimToEdit(SketchDimConstraint dimToEdit, double originalValue)
        {
            mDimToEdit = dimToEdit;
            mOriginalValueForDimEdit = originalValue;
        }

        /// <summary>
        /// The early checks matter: without a solver, or when the solver reports no changed
        /// geometry, no transaction is created and any replace point or dimension edit is ignored.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            if (null != mSolver)
            {
                List<SketchGeometry> changed = new List<SketchGeometry>();
                // UpdateSketch fills the list with the geometries the solver changed, and Reset
                // then receives that same list.
                mSolver.UpdateSketch(changed);
                mSolver.Reset(changed);

                if (changed.Count > 0)
                {
                    // The sketch of the first changed geometry is used as the sketch for the whole
                    // transaction.
                    Sketch sk = changed[0].Sketch;

                    List<DragItem> items = new List<DragItem>(changed.Count);

                    // Types are tested in this order: SketchPoint, SketchCircArc, SketchEllipArc,
                    // SketchSpline. A geometry of any other type gets no item.
                    foreach (SketchGeometry geom in changed)
                    {
                        SketchPoint sketchPoint = geom as SketchPoint;
                        if (null != sketchPoint)
                        {
                            items.Add(new DragPointItem(sketchPoint));
                        }
                        else
                        {
                            SketchCircArc sketchCirce = geom as SketchCircArc;
                            if (null != sketchCirce)
                            {
                                items.Add(new DragCircleItem(sketchCirce));
                            }
                            else
                            {
                                SketchEllipArc ellipseRef = geom as SketchEllipArc;
                                if (null != ellipseRef)
                                {
                                    items.Add(new DragEllipseItem(ellipseRef));
                                }
                                else
                                {
                                    SketchSpline splineRef = geom as SketchSpline;
                                    if (null != splineRef)
                                    {
                                        items.Add(new DragSplineItem(splineRef));
                                    }
                                }
                            }
                        }
                    }

                    // In old-constraint mode only the curves are rewired. Constraints are left
                    // untouched and mConstraints is not reset.
                    if (!Sketch.UseNewSketchConstraint)
                    {
                        if (null != mPointToReplace && null != mReplacementPoint)
                        {
                            ReplacePoint(mPointToReplace, mReplacementPoint);
                            items.Add(new ReplacePointItem(mReplacementPoint, mPointToReplace, mCurvesToModify));
                        }
                    }
                    else
                    {
                        // A fresh list each run means AddGeomConstraint records only this
                        // Execute's constraints. It can record nothing while the list is null.
                        mConstraints = new List<SketchGeomConstraint>();
                        if (null != mPointToReplace && null != mReplacementPoint)
                        {
                            // Constraints are rewired before ReplacePoint, which may remove the
                            // old point from sketch.Points. Each item gets the points in reverse
                            // order, so its Undo restores the original point.
                            if (mPointToReplace.IsShareablePoint && mReplacementPoint.IsShareablePoint)
                            {
                                ReplaceGeomConstraints(mPointToReplace, mReplacementPoint);
                                List<SketchDimConstraint> constraints = new List<SketchDimConstraint>();
                                ReplaceDimConstraints(mPointToReplace, mReplacementPoint, constraints);

                                ReplacePoint(mPointToReplace, mReplacementPoint);
                                items.Add(new ReplacePointItem(mReplacementPoint, mPointToReplace, mCurvesToModify));
                                items.Add(new ReplaceGeomConstraintItem(mReplacementPoint, mPointToReplace));
                                items.Add(new ReplaceDimConstraintItem(mReplacementPoint, mPointToReplace, constraints));
                            }
                            else
                            {
                                // The coincident constraint is only collected into mConstraints
                                // here. No item is added; UpdateGeomConstraints later wraps the
                                // collected constraints in a CreateConstraintsItem.
                                List<SketchGeometry> geoms = new List<SketchGeometry>(new List<SketchGeometry>());
                                geoms.Add(mPointToReplace);
                                geoms.Add(mReplacementPoint);
                                AddGeomConstraint(SketchGeomConstraintType.kCoincidentCst, geoms, mPointToReplace.Sketch);
                            }
                        }
                    }

                    // The solver is queried again after the merge. The refreshed list is what
                    // UpdateInitialGeometries receives.
                    changed.Clear();
                    mSolver.UpdateSketch(changed);

                    FreewayDocument gcDocument = GetFreewayDocument();
                    Boolean bPreview = GetPreviewFlag();
                    // Constructing the transaction fires the sketch's updated event.
                    mTransaction = new FIDragSketchTransaction(gcDocument, sk, items, bPreview); 
                    if (null != mDimToEdit)
                    {
                        // Built with the value held before editing, which this transaction's Undo
                        // writes back.
                        FIEditDimansionTransaction tr = new FIEditDimansionTransaction(gcDocument, mDimToEdit, mOriginalValueForDimEdit, bPreview);
                    }

                    mSolver.UpdateInitialGeometries(changed);
                }
            }
        }

        public override void UpdateUI(FreewayStatus status)
        {
            GetFreewayDocument().Draw();
        }

        /// <summary>
        /// Returns true only when ConstraintUtil produced a constraint and mConstraints exists,
        /// that is, after a new-constraint-mode Execute.
        /// </summary>
        public Boolean AddGeomConstraint(SketchGeomConstraintType contraintType, List<SketchGeometry> SkGeoms, Sketch sketch)
        {
            SketchGeomConstraint cons = Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils.ConstraintUtil.CreateGeomConstraint(contraintType, SkGeoms, sketch, false);
            
            if (null != mConstraints && null != cons)
            {
                mConstraints.Add(cons);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Depends on mTransaction from Execute. When constraints were collected, the same list is
        /// appended to the transaction as a CreateConstraintsItem, so undoing the drag also removes
        /// them. UpdateSketchConstraints runs in every case.
        /// </summary>
        public void UpdateGeomConstraints(Sketch sketch)
        {
            List<SketchGeomConstraint> res = mConstraints;
            
            if (null != res)
            {
                if (res.Count > 0)
                {
                    mTransaction.DragItems.Add(new CreateConstraintsItem(mConstraints, sketch));
                }
            }

            Autodesk.Catalyst.Freeway.Components.SketchingRequests.Utils.ConstraintUtil.UpdateSketchConstraints(sketch);
        }

        /// <summary>
        /// The curve uses are copied into mCurvesToModify, and that copy is both enumerated here
        /// and later passed to ReplacePointItem. Returns true only when the old point ends up
        /// removed from sketch.Points.
        /// </summary>
        private Boolean ReplacePoint(SketchPoint pointToReplace, SketchPoint replacementPoint)
        {
            if (null != pointToReplace && null != replacementPoint)
            {
                Sketch sketch = pointToReplace.Sketch;
                if (null != sketch && pointToReplace.Sketch == sketch)
                {
                    mCurvesToModify = new List<SketchCurve>(pointToReplace.CurveUses.Count);
                    foreach (SketchCurve curva in pointToReplace.CurveUses)
                    {
                        mCurvesToModify.Add(curva);
                    }

                    foreach (SketchCurve curve in mCurvesToModify)
                    {
                        // Only bounded curves have their start and end points reassigned, and a
                        // curve whose start and end are both the old point gets both changed. The
                        // circular-arc centre is checked for every curve.
                        if (curve.Bounded)
                        {
                            if (curve.StartPoint == pointToReplace)
                            {
                                curve.StartPoint = replacementPoint;
                            }
                            if (curve.EndPoint == pointToReplace)
                            {
                                curve.EndPoint = replacementPoint;
                            }
                        }
                        SketchCircArc circArc = curve as SketchCircArc;
                        if (null != circArc && circArc.CenterPoint == pointToReplace)
                        {
                            circArc.CenterPoint = replacementPoint;
                        }
                    }

                    // The old point is removed only when no curve uses remain and it cannot exist
                    // without them.
                    if (pointToReplace.CurveUses.Count == 0 && !pointToReplace.CanExistWithoutCurveUses)
                    {
                        sketch.Points.Remove(pointToReplace);

                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Rewires geometric constraints in the same way as ReplaceGeomConstraintItem.Undo. It
        /// returns true whether or not anything changed.
        /// </summary>
        private Boolean ReplaceGeomConstraints(SketchPoint pointToReplace, SketchPoint replacementPoint)
        {
            if (null != pointToReplace && null != replacementPoint)
            {
                Sketch sketch = pointToReplace.Sketch;
                if (null != sketch && replacementPoint.Sketch == sketch)
                {
                    List<SketchGeomConstraint> constraints = new List<SketchGeomConstraint>();

                    foreach (SketchGeomConstraint cons in sketch.GeomConstraints)
                    {
                        if (cons.SketchGeoms.Contains(pointToReplace))
                        {
                            constraints.Add(cons);
                        }
                    }
                    foreach (SketchGeomConstraint cons in constraints)
                    {
                        if (cons.ConstraintType == SketchGeomConstraintType.kTangentCircCicrCon)
                        {
                            cons.SketchGeoms[0] = replacementPoint;
                        }
                        else
                        {
                            cons.SketchGeoms.Remove(pointToReplace);
                            cons.SketchGeoms.Add(replacementPoint);
                        }

                    }
                    
                }
            }

            return true;
        }

        /// <summary>
        /// Fills the caller's list with every dimension that references the old point, then rewires
        /// each one, Geom1 first. That list becomes the ReplaceDimConstraintItem's scope. Always
        /// returns true.
        /// </summary>
        private Boolean ReplaceDimConstraints(SketchPoint pointToReplace, SketchPoint replacementPoint, List<SketchDimConstraint> constraints)
        {
            if (null != pointToReplace && null != pointToReplace.Sketch)
            {
                foreach (SketchDimConstraint dim in pointToReplace.Sketch.DimConstraints)
                {
                    if (dim.Geom1 == pointToReplace || dim.Geom2 == pointToReplace)
                    {
                        constraints.Add(dim);
                    }
                }

                foreach (SketchDimConstraint dim in constraints)
                {
                    if (dim.Geom1 == pointToReplace)
                    {
                        dim.Geom1 = replacementPoint;
                    }
                    else if (dim.Geom2 == pointToReplace)
                    {
                        dim.Geom2 = replacementPoint;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Holds no resources of its own and passes the disposing flag through to the base.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
