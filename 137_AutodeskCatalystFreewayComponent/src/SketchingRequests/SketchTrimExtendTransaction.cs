/*
 * Undo and redo transactions for sketch edits: swapping a curve endpoint during trim or extend,
 * toggling the projected flag on geometry, adding or deleting dimension constraints, creating,
 * removing or replacing geometric constraints, and scaling a sketch. Each transaction stores
 * references to the affected objects when it is constructed, and its Undo and Redo apply opposite
 * changes to those same objects in place. After a change, the code refreshes what depends on it:
 * sketch updated events, graphics, geometric constraints, pinned dimensions or a document redraw.
 * Constructors that take a preview flag pass it to the base, and the trim and scale ones may fire
 * an updated event at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// Records that one endpoint of mCurve moved from mPointToReplace to mReplacePoint; Undo and
    /// Redo swap between the two.
    /// </summary>
    internal class SketchTrimExtendTransaction : FreewayTransaction
    {
        private SketchCurve mCurve;
        private SketchPoint mPointToReplace;
        private SketchPoint mReplacePoint;

        public SketchTrimExtendTransaction(FreewayDocument document, SketchCurve curve, SketchPoint pointToReplace, SketchPoint replacePoint)
            : base(document, false)
        {
            this.mCurve = curve;
            this.mPointToReplace = pointToReplace;
            this.mReplacePoint = replacePoint;
        }

        /// <summary>
        /// Unlike the other constructor, this one fires the sketch updated event immediately and
        /// passes the preview flag on to the base.
        /// </summary>
        public SketchTrimExtendTransaction(FreewayDocument document, SketchCurve curve, SketchPoint pointToReplace, SketchPoint replacePoint, bool preview)
            : base(document, preview)
        {
            this.mCurve = curve;
            this.mPointToReplace = pointToReplace;
            this.mReplacePoint = replacePoint;

            mCurve.Sketch.FireUpdatedEvent(this);
        }

        public override void Undo()
        {
            // A point to replace that has no curve uses and cannot exist without them is put back
            // into its sketch before the curve refers to it again.
            if (mPointToReplace.CurveUses.Count == 0 && !mPointToReplace.CanExistWithoutCurveUses)
            {
                mPointToReplace.Sketch.Points.Add(mPointToReplace);
            }

            // If the start point is the replacement, the start is restored; in every other case
            // the end point is written.
            if (this.mCurve.StartPoint == this.mReplacePoint)
            {
                this.mCurve.StartPoint = this.mPointToReplace;
            }
            else
            {
                this.mCurve.EndPoint = this.mPointToReplace;
            }

            // This check runs after the endpoint swap, so it sees any change to the replacement
            // point's curve uses caused by setting the endpoint.
            if (mReplacePoint.CurveUses.Count == 0 && !mReplacePoint.CanExistWithoutCurveUses)
            {
                mReplacePoint.Sketch.Points.Remove(mReplacePoint);
            }

            // The sketch is notified, its graphics and geometric constraints refreshed, and then
            // the whole document redrawn.
            mCurve.Sketch.FireUpdatedEvent(this);
            mCurve.Sketch.UpdateGraphics();
            mCurve.Sketch.UpdateGeomConstraint();

            this.Document.Draw();
        }

        /// <summary>
        /// Mirrors Undo with the roles swapped: the replacement point is added, the endpoint is
        /// switched to it, and the old point is dropped if it is orphaned.
        /// </summary>
        public override void Redo()
        {
            if (mReplacePoint.CurveUses.Count == 0 && !mReplacePoint.CanExistWithoutCurveUses)
            {
                mReplacePoint.Sketch.Points.Add(mReplacePoint);
            }

            if (this.mCurve.StartPoint == this.mPointToReplace)
            {
                this.mCurve.StartPoint = this.mReplacePoint;
            }
            else
            {
                this.mCurve.EndPoint = this.mReplacePoint;
            }

            if (mPointToReplace.CurveUses.Count == 0 && !mPointToReplace.CanExistWithoutCurveUses)
            {
                mPointToReplace.Sketch.Points.Remove(mPointToReplace);
            }

            mCurve.Sketch.FireUpdatedEvent(this);
            mCurve.Sketch.UpdateGraphics();
            mCurve.Sketch.UpdateGeomConstraint();

            this.Document.Draw();
        }

        /// <summary>
        /// Fixed size value reported to the base transaction; each class in this file returns its
        /// own constant.
        /// </summary>
        public override UInt32 Size
        {
            get { return 12; }
        }
    }

    /// <summary>
    /// Toggles IsProjected on each geometry; because a toggle is its own inverse, Undo and Redo run
    /// identical steps.
    /// </summary>
    internal class FlipSketchGeometryGroundTransaction : FreewayTransaction
    {
        private List<SketchGeometry> mGeoms = null;
        public FlipSketchGeometryGroundTransaction(FreewayDocument document, List<SketchGeometry> geoms)
            : base(document, false)
        {
            mGeoms = geoms;
        }        

        public override UInt32 Size
        {
            get { return 4; }
        }

        public override void Undo()
        {
            if (mGeoms.Count > 0)
            {
                foreach (SketchGeometry geom in mGeoms)
                {
                    geom.IsProjected = !geom.IsProjected;
                }
                // Only the first geometry's sketch is refreshed, so the list is expected to share
                // one sketch; an empty list changes nothing and skips the redraw.
                mGeoms[0].Sketch.FireUpdatedEvent(this);
                mGeoms[0].Sketch.UpdateGraphics();
                this.Document.Draw();
            }
        }      

        public override void Redo()
        {
            if (mGeoms.Count > 0)
            {
                foreach (SketchGeometry geom in mGeoms)
                {
                    geom.IsProjected = !geom.IsProjected;
                }
                mGeoms[0].Sketch.FireUpdatedEvent(this);
                mGeoms[0].Sketch.UpdateGraphics();
                this.Document.Draw();
            }
        }
    }

    /// <summary>
    /// Undo removes a user-created dimension constraint from the sketch and Redo restores it.
    /// </summary>
    public class AddUserDefinedSketchDimTransaction : FreewayTransaction
    {
        private Sketch mSketch;
        private SketchDimConstraint mSkdc;

        public AddUserDefinedSketchDimTransaction(FreewayDocument document, Sketch sketch, SketchDimConstraint skdc)
            : base(document, false)
        {            
            this.UserName = Components.ImmersiveRequests.Properties.Resources.IDS_CREATE_SKETCH_DIMENSION;
            mSketch = sketch;
            mSkdc = skdc;
        }        

        public override void Undo()
        {
            // The Contains guards let Undo and Redo repeat without duplicating or removing an
            // absent constraint; pinned dimensions are refreshed in either case.
            if (mSketch.DimConstraints.Contains(mSkdc))
            {
                mSketch.DimConstraints.Remove(mSkdc);
            }
            mSketch.UpdatePinnedDim();
        }      

        public override void Redo()
        {
            if (!mSketch.DimConstraints.Contains(mSkdc))
            {
                mSketch.DimConstraints.Add(mSkdc);
            }
            mSketch.UpdatePinnedDim();
        }

        public override UInt32 Size
        {
            get { return 12; }
        }
    }

    /// <summary>
    /// Inverse of AddUserDefinedSketchDimTransaction: Undo re-adds the constraint and Redo removes
    /// it again.
    /// </summary>
    public class DeleteSketchDimTransaction : FreewayTransaction
    {
        private Sketch mSketch;
        private SketchDimConstraint mSkdc;

        public DeleteSketchDimTransaction(FreewayDocument document, Sketch sketch, SketchDimConstraint skdc)
            : base(document, false)
        {            
            mSketch = sketch;
            mSkdc = skdc;
        }

        public override void Undo()
        {
            if (!mSketch.DimConstraints.Contains(mSkdc))
            {
                mSketch.DimConstraints.Add(mSkdc);
            }
            mSketch.UpdatePinnedDim();
        }

        public override void Redo()
        {
            if (mSketch.DimConstraints.Contains(mSkdc))
            {
                mSketch.DimConstraints.Remove(mSkdc);
            }
            mSketch.UpdatePinnedDim();
        }

        public override UInt32 Size
        {
            get { return 12; }
        }
    }

    /// <summary>
    /// Applies the single-dimension add logic to each polygon dimension constraint in the list,
    /// with one pinned-dimension refresh after the loop.
    /// </summary>
    public class AddSketchDimsTransaction : FreewayTransaction
    {
        private Sketch mSketch;
        private List<SketchPolygonDimConstraint> mSkdcs;

        public AddSketchDimsTransaction(FreewayDocument document, Sketch sketch, List<SketchPolygonDimConstraint> skdcs)
            : base(document, false)
        {
            mSketch = sketch;
            mSkdcs = skdcs;
        }

        public override void Undo()
        {
            foreach (SketchPolygonDimConstraint c in mSkdcs)
            {
                if (mSketch.DimConstraints.Contains(c))
                {
                    mSketch.DimConstraints.Remove(c);
                }
            }
            mSketch.UpdatePinnedDim();
        }

        public override void Redo()
        {
            foreach (SketchPolygonDimConstraint c in mSkdcs)
            {
                if (!mSketch.DimConstraints.Contains(c))
                {
                    mSketch.DimConstraints.Add(c);
                }
            }
            mSketch.UpdatePinnedDim();
        }

        public override UInt32 Size
        {
            get { return 12; }
        }
    }

    /// <summary>
    /// The document comes from the sketch's ModelDocument cast to FreewayDocument; the cast gives
    /// null if that document has another type.
    /// </summary>
    public class CreateConstraintsTransaction : FreewayTransaction
    {
        private Sketch mSketch;
        private List<SketchGeomConstraint> mConstraints;

        public CreateConstraintsTransaction(Sketch sketch, List<SketchGeomConstraint> constraints)
            : base(sketch.ModelDocument as FreewayDocument, false)
        {
            mSketch = sketch;
            mConstraints = constraints;
        }

        public override void Undo()
        {
            // An empty list skips both the loop and the constraint update.
            if (mConstraints.Count > 0)
            {
                foreach (SketchGeomConstraint con in mConstraints)
                {
                    mSketch.GeomConstraints.Remove(con);
                }

                mSketch.UpdateGeomConstraint();
            }
        }

        public override void Redo()
        {
            if (mConstraints.Count > 0)
            {
                foreach (SketchGeomConstraint con in mConstraints)
                {
                    // Redo adds without a membership check, unlike the dimension transactions
                    // above.
                    mSketch.GeomConstraints.Add(con);
                }

                mSketch.UpdateGeomConstraint();
            }
        }

        public override UInt32 Size
        {
            get { return 8; }
        }
    }

    /// <summary>
    /// Mirror of CreateConstraintsTransaction: Undo adds the constraints back and Redo removes
    /// them.
    /// </summary>
    public class RemoveConstraintsTransaction : FreewayTransaction
    {
        private Sketch mSketch;
        private List<SketchGeomConstraint> mConstraints;

        public RemoveConstraintsTransaction(Sketch sketch, List<SketchGeomConstraint> constraints)
            : base(sketch.ModelDocument as FreewayDocument, false)
        {
            mSketch = sketch;
            mConstraints = constraints;
        }

        public override void Undo()
        {
            if (mConstraints.Count > 0)
            {
                foreach (SketchGeomConstraint con in mConstraints)
                {
                    mSketch.GeomConstraints.Add(con);
                }

                mSketch.UpdateGeomConstraint();
            }
        }

        public override void Redo()
        {
            if (mConstraints.Count > 0)
            {
                foreach (SketchGeomConstraint con in mConstraints)
                {
                    mSketch.GeomConstraints.Remove(con);
                }

                mSketch.UpdateGeomConstraint();
            }
        }

        public override UInt32 Size
        {
            get { return 8; }
        }
    }

    /// <summary>
    /// Swaps one curve for another inside the geometry list of each recorded constraint.
    /// </summary>
    public class ReplaceConstraintsTransaction : FreewayTransaction
    {
        private Sketch mSketch;
        private SketchCurve mCurveToReplace;
        private SketchCurve mReplacementCurve;
        List<SketchGeomConstraint> mReplacedConstraints;

        public ReplaceConstraintsTransaction(Sketch sketch, SketchCurve curveToReplace, SketchCurve replacementCurve, List<SketchGeomConstraint> replacedConstraints)
            : base(sketch.ModelDocument as FreewayDocument, false)
        {
            mSketch = sketch;
            mCurveToReplace = curveToReplace;
            mReplacementCurve = replacementCurve;
            mReplacedConstraints = replacedConstraints;
        }

        public override void Undo()
        {
            // Nothing changes unless both curves exist and belong to the same non-null sketch; the
            // update then runs on mSketch, the sketch given at construction.
            if (mCurveToReplace != null && mReplacementCurve != null)
            {
                Sketch curveSketch = mCurveToReplace.Sketch;
                if (curveSketch != null && mReplacementCurve.Sketch == curveSketch)
                {
                    foreach (SketchGeomConstraint con in mReplacedConstraints)
                    {
                        // Each constraint drops the replacement curve and gets back the original;
                        // Redo does the opposite.
                        con.SketchGeoms.Remove(mReplacementCurve);
                        con.SketchGeoms.Add(mCurveToReplace);
                    }

                    mSketch.UpdateGeomConstraint();
                }
            }
        }

        public override void Redo()
        {
            if (mCurveToReplace != null && mReplacementCurve != null)
            {
                Sketch curveSketch = mReplacementCurve.Sketch;
                if (curveSketch != null && mCurveToReplace.Sketch == curveSketch)
                {
                    foreach (SketchGeomConstraint con in mReplacedConstraints)
                    {
                        con.SketchGeoms.Remove(mCurveToReplace);
                        con.SketchGeoms.Add(mReplacementCurve);
                    }

                    mSketch.UpdateGeomConstraint();
                }
            }
        }

        public override UInt32 Size
        {
            get { return 16; }
        }
    }

    /// <summary>
    /// Scales sketch geometry about a center point and restores the sketch transform on undo.
    /// </summary>
    public class ScaleSketchTransaction : FreewayTransaction
    {
        private Sketch mSketch;
        private double mScaleFactor = 1.0;
        private Autodesk.Catalyst.Components.Core.Math.Point3d mScaleCenterPt = new Autodesk.Catalyst.Components.Core.Math.Point3d();
        /// <summary>
        /// Sketch transform to restore on Undo, supplied by the caller at construction.
        /// </summary>
        private Autodesk.Catalyst.Components.Core.Math.Matrix3d mUndoTransform = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;
        /// <summary>
        /// Filled by Undo with the transform in force just before undoing; until then it holds
        /// Identity, so Redo relies on a prior Undo.
        /// </summary>
        private Autodesk.Catalyst.Components.Core.Math.Matrix3d mRedoTransform = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;

        public ScaleSketchTransaction(FreewayDocument document, Sketch sketch, double scaleFactor, Autodesk.Catalyst.Components.Core.Math.Point3d scaleCenterPt, Autodesk.Catalyst.Components.Core.Math.Matrix3d transform)
            : base(document, false)
        {
            mSketch = sketch;
            mScaleFactor = scaleFactor;
            mScaleCenterPt = scaleCenterPt;
            mUndoTransform = transform;
        }

        public ScaleSketchTransaction(FreewayDocument document, Sketch sketch, double scaleFactor, Autodesk.Catalyst.Components.Core.Math.Point3d scaleCenterPt, Autodesk.Catalyst.Components.Core.Math.Matrix3d transform, bool preview)
            : base(document, preview)
        {
            mSketch = sketch;
            mScaleFactor = scaleFactor;
            mScaleCenterPt = scaleCenterPt;
            mUndoTransform = transform;

            // The updated event fires only for non-preview transactions on sketches with geometry;
            // Undo and Redo follow the same rule.
            if (!this.Preview && mSketch.Geometries.Count > 0)
            {
                mSketch.FireUpdatedEvent(this);
            }
        }

        public override void Undo()
        {
            mRedoTransform = mSketch.Transform;
            mSketch.Transform = mUndoTransform;
            // Scaling by the reciprocal about the same center reverses the scale: a factor of 2 is
            // undone with 0.5, which moves a point 4 units from the center back to 2.
            mSketch.ScaleGeometries(1.0 / mScaleFactor, mScaleCenterPt);

            if (!this.Preview && mSketch.Geometries.Count > 0)
            {
                mSketch.FireUpdatedEvent(this);
            }
        }

        /// <summary>
        /// Runs in the reverse of Undo's order: the geometry is scaled first, then the saved
        /// transform is restored.
        /// </summary>
        public override void Redo()
        {
            mSketch.ScaleGeometries(mScaleFactor, mScaleCenterPt);
            mSketch.Transform = mRedoTransform;

            if (!this.Preview && mSketch.Geometries.Count > 0)
            {
                mSketch.FireUpdatedEvent(this);
            }
        }

        public override uint Size
        {
            get { return 12; }
        }
    }
}
