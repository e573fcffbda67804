/*
 * Records and replays edits to assembly constraints, and toggles whether a constraint is
 * suppressed. The edit transaction keeps one live constraint plus before and after snapshots. Undo
 * and Redo copy geometry, occurrence paths, assembly data, parent component and pick-point flag
 * from one snapshot onto the live constraint, then refresh the parent's browser. When the parent
 * component changes, the live constraint is taken out of its current parent's list and put into
 * the new parent's list. The suppress request flips a constraint's suppressed flag, re-solves all
 * document constraints and reports only error statuses to the caller.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests {
    internal class FIEditConstraintTransaction : Autodesk.Catalyst.Freeway.Components.FITransaction.FIFreewayTransaction {
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument mfdoc;
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent mgcComp;
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint mgcBeforeConstraint;
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint mgcAfterConstraint;
        /// <summary>
        /// The constraint object that lives in the document; Undo and Redo change it in place
        /// instead of swapping in the snapshot objects.
        /// </summary>
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint mgcCurrentConstraint;
        /// <summary>
        /// Occurrence paths written back by Undo; when either constructor argument is null, both
        /// come from the before snapshot's geometries instead.
        /// </summary>
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath mgcOrgOcccurrencePath1;
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath mgcOrgOcccurrencePath2;
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath mgcAfterOcccurrencePath1;
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath mgcAfterOcccurrencePath2;
        /// <summary>
        /// Position in the before parent's constraint list at which Undo reinserts the live
        /// constraint after it has been moved to another parent.
        /// </summary>
        private int mIndex;

        /// <summary>
        ///  Constructor
        /// </summary>
        public FIEditConstraintTransaction(Autodesk.Catalyst.Components.Framework.Objects.TransactionManager gcTransactionManager,
                                            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument,
                                            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComp,
                                            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint gcBeforeConstraint,
                                            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint gcAfterConstraint,
                                            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint gcCurrentConstraint,
                                            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath gcOrgOcccurrencePath1,
                                            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath gcOrgOcccurrencePath2,
                                            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath gcAfterOcccurrencePath1,
                                            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayOccurrencePath gcAfterOcccurrencePath2,
                                            int index, 
                                            bool bPreview) : base(gcDocument, bPreview)
        {
            // Becomes true only after every field is assigned; if any step throws, the finally
            // block disposes the half-built transaction before the exception propagates. One such
            // step is reading the before snapshot's geometry when that snapshot is null.
            bool bThrow = false;
            try
            {
                this.mgcComp = gcComp;
                this.mgcBeforeConstraint = gcBeforeConstraint;
                this.mgcAfterConstraint = gcAfterConstraint;
                this.mgcCurrentConstraint = gcCurrentConstraint;
                this.mIndex = index;
                this.mfdoc = gcDocument;
                this.mgcOrgOcccurrencePath1 = gcOrgOcccurrencePath1;
                this.mgcOrgOcccurrencePath2 = gcOrgOcccurrencePath2;
                // Either null triggers the fallback for both paths: given path1 and a null path2,
                // the supplied path1 is discarded and both paths come from mgcBeforeConstraint.
                if (gcOrgOcccurrencePath1 == null || gcOrgOcccurrencePath2 == null)
                {
                    this.mgcOrgOcccurrencePath1 = this.mgcBeforeConstraint.FreewayTrackGeometry1.OccurrencePath;
                    this.mgcOrgOcccurrencePath2 = this.mgcBeforeConstraint.FreewayTrackGeometry2.OccurrencePath;
                }
                // After paths have no fallback, so Redo writes whatever was passed here, null
                // included.
                this.mgcAfterOcccurrencePath1 = gcAfterOcccurrencePath1;
                this.mgcAfterOcccurrencePath2 = gcAfterOcccurrencePath2;
                bThrow = true;
            }
            finally
            {
                if (!bThrow)
                    this.Dispose();
            }
        }

        /// <summary>
        ///  This is an undo transaction it just sets the mgcCurrentConstraint to the
        ///  BeforeConstraint passed in on initialization
        /// </summary>
        public override void Undo()
        {
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint cPrevCon;            
            
            bool bRemoveCon = false;
            // The comparison runs before the parent is overwritten below, so it reflects where the
            // live constraint sits now. On a mismatch the constraint leaves its current parent's
            // list and is later reinserted into the before parent's list.
            if (this.mgcCurrentConstraint.ParentComponent != this.mgcBeforeConstraint.ParentComponent)
            {
                cPrevCon = this.mgcCurrentConstraint;
                cPrevCon.ParentComponent.AssyConstraints.RemoveAssyConstraint(cPrevCon, false);
                bRemoveCon = true;
            }
            this.mgcCurrentConstraint.FreewayTrackGeometry1 = this.mgcBeforeConstraint.FreewayTrackGeometry1;
            this.mgcCurrentConstraint.FreewayTrackGeometry2 = this.mgcBeforeConstraint.FreewayTrackGeometry2;
            // The paths are assigned after the geometries are swapped, so they are set on the
            // restored geometry objects rather than on the ones being replaced.
            this.mgcCurrentConstraint.FreewayTrackGeometry1.OccurrencePath = this.mgcOrgOcccurrencePath1;
            this.mgcCurrentConstraint.FreewayTrackGeometry2.OccurrencePath = this.mgcOrgOcccurrencePath2;
            this.mgcCurrentConstraint.FreewayAssyData = this.mgcBeforeConstraint.FreewayAssyData;
            this.mgcCurrentConstraint.ParentComponent = this.mgcBeforeConstraint.ParentComponent;
            this.mgcCurrentConstraint.UsePickPoints = this.mgcBeforeConstraint.UsePickPoints;
            // Called after every field is restored, so the constraint type is recomputed from the
            // complete restored state.
            this.mgcCurrentConstraint.SetConstraintType();
            // Reinserts at the recorded position mIndex, whereas Redo adds the constraint without
            // an index.
            if (bRemoveCon == true)
                this.mgcBeforeConstraint.ParentComponent.AssyConstraints.InsertAssyConstraint(this.mgcCurrentConstraint, mIndex, false);
            // The browser is refreshed for the before parent whether or not the constraint moved,
            // using the transaction's preview flag.
            this.mgcBeforeConstraint.ParentComponent.AssyConstraints.UpdateBrowser(this.Preview);
        }

        /// <summary>
        ///  This is a redo transaction it just sets the mgcCurrentConstraint to the
        ///  AfterConstraint passed in on initialization
        /// </summary>
        public override void Redo()
        {
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint cPrevCon;
            bool bAddCon = false;
            // Mirrors Undo: a parent change moves the live constraint from its current parent to
            // the after parent. There it is added with AddAssyConstraint rather than inserted at
            // mIndex.
            if (this.mgcCurrentConstraint.ParentComponent != this.mgcAfterConstraint.ParentComponent)
            {
                cPrevCon = this.mgcCurrentConstraint;
                cPrevCon.ParentComponent.AssyConstraints.RemoveAssyConstraint(cPrevCon, false);
                bAddCon = true;
            }
            this.mgcCurrentConstraint.FreewayTrackGeometry1 = this.mgcAfterConstraint.FreewayTrackGeometry1;
            this.mgcCurrentConstraint.FreewayTrackGeometry2 = this.mgcAfterConstraint.FreewayTrackGeometry2;
            // Same ordering as Undo: the paths follow the geometry swap, so they land on the after
            // snapshot's geometry objects.
            this.mgcCurrentConstraint.FreewayTrackGeometry1.OccurrencePath = this.mgcAfterOcccurrencePath1;
            this.mgcCurrentConstraint.FreewayTrackGeometry2.OccurrencePath = this.mgcAfterOcccurrencePath2;
            this.mgcCurrentConstraint.FreewayAssyData = this.mgcAfterConstraint.FreewayAssyData;
            this.mgcCurrentConstraint.ParentComponent = this.mgcAfterConstraint.ParentComponent;
            this.mgcCurrentConstraint.UsePickPoints = this.mgcAfterConstraint.UsePickPoints;
            this.mgcCurrentConstraint.SetConstraintType();
            if (bAddCon == true)
                this.mgcAfterConstraint.ParentComponent.AssyConstraints.AddAssyConstraint(this.mgcCurrentConstraint, false);
            // Refreshes the after parent's browser on every Redo, moved or not.
            this.mgcAfterConstraint.ParentComponent.AssyConstraints.UpdateBrowser(this.Preview);
        }
    }

    /// <summary>
    /// This is a suppress constraint request.
    /// Temporaryillay stops the solver from using this information in a solve if suppressed is true.
    /// </summary>
    public class FISuppressConstraintRequest : FIModificationRequest
    {
        /// <summary>
        /// Delcaration Section
        /// </summary>
        protected Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint mgcConstraint;
        protected bool mBeforeValue;
        protected bool mAfterValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gcDocument"></param>
        /// <param name="gcComponent"></param>
        /// <param name="gcConstraint"></param>
        public FISuppressConstraintRequest(
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument,
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent,
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint gcConstraint,
            bool bForPreview) : base(gcDocument, gcComponent, bForPreview)
        {
            // Same success-flag pattern as the transaction constructor: Dispose(true) runs only if
            // the assignment below throws.
            bool bThrow = false;
            try
            {
                mgcConstraint = gcConstraint;
                bThrow = true;
            }
            finally
            {
                if (!bThrow)
                {
                    this.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gcDocument"></param>
        /// <param name="gcComponent"></param>
        /// <param name="gcConstraint"></param>
        public FISuppressConstraintRequest(
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument,
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent,
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayAssyConstraint gcConstraint) : base(gcDocument, gcComponent)
        {
            // Same as the constructor above, but it calls the base constructor without a preview
            // argument.
            bool bThrow = false;
            try
            {
                mgcConstraint = gcConstraint;
                bThrow = true;
            }
            finally
            {
                if (!bThrow)
                {
                    this.Dispose(true);
                }
            }
        }

        void gm()
        {

        }

        /// <summary>
        /// Execution Method
        /// </summary>
        public override void Execute(ref Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayStatus stat)
        {
            bool bForPreview = false;
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayErrorCode status;
            bForPreview = this.GetPreviewFlag();
            // Toggles rather than sets, so a suppressed constraint becomes unsuppressed and the
            // reverse; executing twice returns the flag to where it started. The preview flag from
            // GetPreviewFlag is passed through.
            this.mgcConstraint.SetSuppressed(!this.mgcConstraint.IsSuppressed(), true, bForPreview);

            // solve the constraint you just worked on, this will propagate the
            // change correctly.
            Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.FIAssySolver cSolver = new Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.FIAssySolver(
                                                this.GetFreewayDocument());
            // The solver is bound to this document and told which constraint changed before the
            // whole document is solved with it.
            cSolver.SetConstraintToCreateOrEdit(this.mgcConstraint);

            cSolver.SetPreview(this.Preview);
            status = this.GetFreewayDocument().SolveAllConstraints(cSolver);
            // A null status or one that is not an error leaves stat untouched; only error statuses
            // are appended for the caller.
            if (status != null && status.IsError() == true)
            {
                stat.AddStatusCode(status);
            }
        }

        /// <summary>
        /// Clean up
        /// </summary>
        /// <param name="t"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool t)
        {
            // On the disposing path, base.Dispose(true) runs from a finally block and the method
            // returns early, so base.Dispose is called once and never also with false.
            if (t == true)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }
}
