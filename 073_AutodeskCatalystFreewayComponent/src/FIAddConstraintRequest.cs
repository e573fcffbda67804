/*
 * Requests that add a constraint between two geometries, or edit an existing one, and solve the
 * assembly with it; a successful add also records a transaction that can undo and redo it. The
 * caller fills each request through its setters (full occurrence paths, geometries, data and, for
 * an edit, the constraint to change) before Execute runs. Execute finds the closest component both
 * full paths share, cuts each geometry's path down to the part below it, changes that component's
 * constraints and solves. PostExecute then records a transaction only when Execute left the status
 * true, so the two must run in that order.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using System.Runtime.ExceptionServices;
using System.Diagnostics.Contracts;
using System.Diagnostics.Eventing;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;

public class FIAddConstraintRequest : FIModificationRequest
{
    public static int counter = 1;

    /// <summary>
    /// Outcome of the last Execute, read by PostExecute and GetOperationStatus; it starts true, so
    /// it reads true before any Execute.
    /// </summary>
    private bool mStatus = true;

    /// <summary>
    /// Caller-owned geometries; Execute replaces their OccurrencePath with a path relative to the
    /// common parent, so the caller's objects are changed.
    /// </summary>
    private IConstrainableEntity mTrackGeometry1 = null;

    private IConstrainableEntity mTrackGeometry2 = null;

    /// <summary>
    /// Full paths from the assembly root, left null by the constructor and filled only through
    /// SetFullOccPaths, which must run before Execute.
    /// </summary>
    private FreewayOccurrencePath mFullOcccurrencePath1 = null;

    private FreewayOccurrencePath mFullOcccurrencePath2 = null;

    private FreewayAssyData mAssyData = null;

    /// <summary>
    /// Owner of the new constraint, found by Execute and handed to the transaction so undo and redo
    /// act on the same component.
    /// </summary>
    private FreewayComponent mParentComponent = null;

    /// <summary>
    /// Constraint built by the last Execute. After a failed solve it is taken out of its owner but
    /// this reference is kept, so GetCreatedConstraint still returns it.
    /// </summary>
    private FreewayAssyConstraint mAssyConstraint = null;

    /// <summary>
    /// Copied onto the constraint's MarkTemporary by Execute; false unless
    /// CreateTemporaryConstraints sets it.
    /// </summary>
    private bool mCreateTemporaryConstraints;

    public FIAddConstraintRequest(FreewayDocument gcDocument,
                                  FreewayComponent gcComponent,
                                  IConstrainableEntity trackGeometry1,
                                  IConstrainableEntity trackGeometry2,
                                  FreewayAssyData assyData,
                                  [MarshalAs(UnmanagedType.U1)] bool bPreview) : base(gcDocument, gcComponent, bPreview)
    {
        // Stays false if any assignment below throws, so the finally block disposes the half-built
        // request before the exception leaves the constructor.
        bool complete = false;

        try
        {
            mTrackGeometry1 = trackGeometry1;
            mTrackGeometry2 = trackGeometry2;

            mFullOcccurrencePath1 = null;
            mFullOcccurrencePath2 = null;

            mAssyData = assyData;

            mStatus = true;

            mCreateTemporaryConstraints = false;

            mAssyConstraint = null;
            mParentComponent = null;

            complete = true;
        }
        finally
        {
            if (!complete)
                Dispose(true);
        }
    }

    /// <summary>
    /// Nothing to prepare; all setup happens in Execute.
    /// </summary>
    public override void PreExecute() { }

    /// <summary>
    /// Makes the constraint between the two geometries in the closest component both occurrence
    /// paths share: each geometry keeps the part of its path below that component, the
    /// constraint is added to the component's constraints, and the assembly is solved with it,
    /// as the suppress request solves. A constraint the solve cannot meet is taken out again and
    /// the solver's error is reported; then no transaction is recorded.
    /// </summary>
    public override void Execute(ref FreewayStatus stat)
    {
        bool bForPreview = GetPreviewFlag();
        // Cleared first so that when no common parent is found, GetCreatedConstraint returns null
        // instead of a constraint from an earlier run.
        mAssyConstraint = null;

        // Filled by reference with the part of each full path that lies below the common parent.
        Autodesk.Catalyst.Components.Core.Utility.PathedObject occurrencePath1 = new Autodesk.Catalyst.Components.Core.Utility.PathedObject();
        Autodesk.Catalyst.Components.Core.Utility.PathedObject occurrencePath2 = new Autodesk.Catalyst.Components.Core.Utility.PathedObject();
        mParentComponent = Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.FIAssemblyUtil.GetClosetCommonParentComponent(
                                mFullOcccurrencePath1, mFullOcccurrencePath2, ref occurrencePath1, ref occurrencePath2);
        // Occurrences with no component in common cannot be constrained to each other.
        if (mParentComponent == null)
        {
            mStatus = false;
            return;
        }
        // Set back to true so a request run again after a failure can succeed.
        mStatus = true;

        mTrackGeometry1.OccurrencePath = new FreewayOccurrencePath(occurrencePath1);
        mTrackGeometry2.OccurrencePath = new FreewayOccurrencePath(occurrencePath2);
        mAssyConstraint = new FreewayAssyConstraint(mTrackGeometry1, mTrackGeometry2, mAssyData, mParentComponent);
        // Called on the finished constraint, after both geometries and the data are in place, and
        // before it is added to the owner.
        mAssyConstraint.SetConstraintType();
        mAssyConstraint.MarkTemporary = mCreateTemporaryConstraints;
        // Added before the solve so the solver finds it among the owner's constraints; the same
        // preview flag is used for every add, remove and solve.
        mParentComponent.AssyConstraints.AddAssyConstraint(mAssyConstraint, bForPreview);
        mParentComponent.AssyConstraints.UpdateBrowser(bForPreview);

        Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.FIAssySolver cSolver = new Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.FIAssySolver(
                                            this.GetFreewayDocument());
        // Tells the solver which constraint is new, alongside the existing ones.
        cSolver.SetConstraintToCreateOrEdit(mAssyConstraint);
        cSolver.SetPreview(bForPreview);
        FreewayErrorCode status = this.GetFreewayDocument().SolveAllConstraints(cSolver);
        // A null error code counts as success.
        if (status != null && status.IsError())
        {
            mParentComponent.AssyConstraints.RemoveAssyConstraint(mAssyConstraint, bForPreview);
            mStatus = false;
            stat.AddStatusCode(status);
        }
    }

    /// <summary>
    /// Runs after Execute and records the add only when mStatus is true. The transaction is built
    /// with the owner and the constraint Execute left. The dimension update runs either way.
    /// </summary>
    public override void PostExecute(ref FreewayStatus stat)
    {
        bool bStatus = true;

        if (mStatus == bStatus)
        {

            // The transaction object is created here and not kept by this request.
            new FIAddConstraintTransaction(mTransactionManager,
                                           GetFreewayDocument(),
                                           mParentComponent,
                                           mAssyConstraint,
                                           GetPreviewFlag());
        }
        UpdateDimension(stat);
    }

    /// <summary>
    /// Must be called before Execute, which passes this data to the new constraint.
    /// </summary>
    public void SetAssyData(FreewayAssyData assyData)
    {
        mAssyData = assyData;
    }

    public void SetTrackGeometries(IConstrainableEntity trackGeometry1, IConstrainableEntity trackGeometry2)
    {
        mTrackGeometry1 = trackGeometry1;
        mTrackGeometry2 = trackGeometry2;
    }

    public void SetFullOccPaths(FreewayOccurrencePath cccurrencePath1, FreewayOccurrencePath cccurrencePath2)
    {
        mFullOcccurrencePath1 = cccurrencePath1;
        mFullOcccurrencePath2 = cccurrencePath2;
    }

    /// <summary>
    /// The bool is marshalled as a single byte for interop callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool GetOperationStatus()
    {
        return mStatus;
    }

    /// <summary>
    /// Takes effect only for an Execute that runs afterwards.
    /// </summary>
    public void CreateTemporaryConstraints([MarshalAs(UnmanagedType.U1)] bool createTemporaryConstraints)
    {
        mCreateTemporaryConstraints = createTemporaryConstraints;
    }

    public FreewayAssyConstraint GetCreatedConstraint()
    {
        return mAssyConstraint;
    }

    /// <summary>
    /// HandleProcessCorruptedStateExceptions lets this method handle corrupted-state exceptions on
    /// .NET Framework. Base disposal is placed in a finally block, which a thread abort on .NET
    /// Framework cannot interrupt. Both branches forward the flag unchanged to the base.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
    {

        if (t)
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


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Diagnostics.Contracts;

using System.Diagnostics.Eventing;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;

/// <summary>
/// Undo entry for an added constraint: it keeps the owning component and the constraint. Undo,
/// UndoForDiscard and Abort remove the constraint from that owner, Redo adds the same object back,
/// and the base class supplies the Preview flag.
/// </summary>
internal class FIAddConstraintTransaction : FIFreewayTransaction
{
    private FreewayDocument mfdoc;

    private FreewayComponent mgcComp = null;

    private FreewayAssyConstraint mgcConstraint = null;

    public FIAddConstraintTransaction(TransactionManager gcTransactionManager,
                                      FreewayDocument gcDocument,
                                      FreewayComponent gcComp,
                                      FreewayAssyConstraint gcConstraint,
                                      [MarshalAs(UnmanagedType.U1)] bool bPreview) : base(gcDocument, bPreview)
    {
        // Same guard as in the request: if the assignments fail, the half-built transaction is
        // disposed before the exception leaves.
        bool complete = false;

        try
        {
            mgcComp = gcComp;
            mgcConstraint = gcConstraint;
            mfdoc = gcDocument;

            complete = true;
        }
        finally
        {
            if (!complete)
                ((IDisposable)this).Dispose();
        }
    }

    public override void Undo()
    {
        // Removes the constraint from the same component the request added it to, using the
        // request's preview flag.
        mgcComp.AssyConstraints.RemoveAssyConstraint(mgcConstraint, Preview);
    }

    public override void PostUndo()
    {
        // Dimensions are refreshed only after the constraint list has changed.
        UpdateDimension();
    }

    public override void UndoForDiscard()
    {
        mgcComp.AssyConstraints.RemoveAssyConstraint(mgcConstraint, Preview);
    }

    public override void Redo()
    {
        mgcComp.AssyConstraints.AddAssyConstraint(mgcConstraint, Preview);
    }

    public override void PostRedo()
    {
        UpdateDimension();
    }

    /// <summary>
    /// The constraint is removed before the manager is told to abort this transaction, so the model
    /// is restored first.
    /// </summary>
    public override void Abort()
    {
        mgcComp.AssyConstraints.RemoveAssyConstraint(mgcConstraint, Preview);
        TransactionManager.AbortTransaction(this);
    }

}

}


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Interfaces;

/// <summary>
/// Edit request: it changes a live constraint in place, may move it to a new owning component, and
/// puts back the old geometries, data and owner when the solve fails.
/// </summary>
public class FIEditConstraintRequest : FIModificationRequest
{
    public static int counter = 1;

    private bool mStatus = true;

    private IConstrainableEntity mTrackGeometry1 = null;

    private IConstrainableEntity mTrackGeometry2 = null;

    private FreewayOccurrencePath mFullOcccurrencePath1 = null;

    private FreewayOccurrencePath mFullOcccurrencePath2 = null;

    /// <summary>
    /// Paths before the edit, given through SetOrgOccPaths and only passed on to the transaction;
    /// Execute does not read them.
    /// </summary>
    private FreewayOccurrencePath mOrgOcccurrencePath1 = null;

    private FreewayOccurrencePath mOrgOcccurrencePath2 = null;

    private FreewayAssyData mAssyData = null;

    private FreewayComponent mParentComponent = null;

    /// <summary>
    /// Live constraint being changed in place; it must be set through SetConstraintToEdit before
    /// Execute, which reads it without a null check once a common parent is found.
    /// </summary>
    private FreewayAssyConstraint mAssyConstraintToEdit = null;

    /// <summary>
    /// Constraint given to the constructor; this class only passes it on to the transaction.
    /// </summary>
    private FreewayAssyConstraint mOrgConstraint = null;

    /// <summary>
    /// Set to -1 here and passed to the transaction unchanged; nothing in this class changes it.
    /// </summary>
    private int mIndex = -1;

    public FIEditConstraintRequest(FreewayDocument gcDocument,
                                   FreewayComponent gcComponent,
                                    FreewayAssyConstraint orgConstraint,
                                    IConstrainableEntity trackGeometry1,
                                    IConstrainableEntity trackGeometry2,
                                    FreewayAssyData assyData, [MarshalAs(UnmanagedType.U1)] bool bPreview) : base(gcDocument, gcComponent, bPreview)
    {
        // Stays false if an assignment throws, so the finally block disposes the request before
        // the exception leaves.
        bool complete = false;

        try
        {
            mOrgConstraint = orgConstraint;
            mTrackGeometry1 = trackGeometry1;
            mTrackGeometry2 = trackGeometry2;

            mFullOcccurrencePath1 = null;
            mFullOcccurrencePath2 = null;

            mOrgOcccurrencePath1 = null;
            mOrgOcccurrencePath2 = null;

            mAssyData = assyData;

            mStatus = true;

            mIndex = -1;

            mAssyConstraintToEdit = null;
            mParentComponent = null;

            complete = true;

        }
        finally
        {
            if (!complete)
                Dispose(true);
        }

    }

    /// <summary>
    /// Nothing to prepare; all setup happens in Execute.
    /// </summary>
    public override void PreExecute() { }

    /// <summary>
    /// Edits the live constraint (SetConstraintToEdit) as the add request makes one: the closest
    /// component both full occurrence paths share becomes its owner, each geometry keeps the
    /// part of its path below it, the geometries and data are set on it, and the assembly is
    /// solved with it. An edit the solve cannot meet is taken back and the solver's error is
    /// reported; then no transaction is recorded.
    /// </summary>
    public override void Execute(ref FreewayStatus stat)
    {
        // The same flag is passed to SetConstraint and the solver, so the edit and the solve both
        // act on the preview or both on the model.
        bool bForPreview = GetPreviewFlag();

        Autodesk.Catalyst.Components.Core.Utility.PathedObject occurrencePath1 = new Autodesk.Catalyst.Components.Core.Utility.PathedObject();
        Autodesk.Catalyst.Components.Core.Utility.PathedObject occurrencePath2 = new Autodesk.Catalyst.Components.Core.Utility.PathedObject();
        mParentComponent = Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.FIAssemblyUtil.GetClosetCommonParentComponent(
                                mFullOcccurrencePath1, mFullOcccurrencePath2, ref occurrencePath1, ref occurrencePath2);
        if (mParentComponent == null)
        {
            mStatus = false;
            return;
        }
        mStatus = true;

        // The constraint as it was, to take the edit back. The paths are kept apart from the
        // geometries, which the edit may hand back with new paths.
        IConstrainableEntity orgGeometry1 = mAssyConstraintToEdit.FreewayTrackGeometry1;
        IConstrainableEntity orgGeometry2 = mAssyConstraintToEdit.FreewayTrackGeometry2;
        FreewayOccurrencePath orgPath1 = orgGeometry1.OccurrencePath;
        FreewayOccurrencePath orgPath2 = orgGeometry2.OccurrencePath;
        FreewayAssyData orgAssyData = mAssyConstraintToEdit.FreewayAssyData;
        FreewayComponent orgParent = mAssyConstraintToEdit.ParentComponent;

        // Changes the caller's geometries so their paths are relative to the new owner before they
        // are set on the constraint.
        mTrackGeometry1.OccurrencePath = new FreewayOccurrencePath(occurrencePath1);
        mTrackGeometry2.OccurrencePath = new FreewayOccurrencePath(occurrencePath2);
        SetConstraint(mTrackGeometry1, mTrackGeometry2, mAssyData, mParentComponent, bForPreview);

        Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.FIAssySolver cSolver = new Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil.FIAssySolver(
                                            this.GetFreewayDocument());
        // Tells the solver which existing constraint was edited.
        cSolver.SetConstraintToCreateOrEdit(mAssyConstraintToEdit);
        cSolver.SetPreview(bForPreview);
        FreewayErrorCode status = this.GetFreewayDocument().SolveAllConstraints(cSolver);
        if (status != null && status.IsError())
        {
            // The saved paths go back on the old geometries before SetConstraint, so the
            // constraint gets its old geometries with their old paths; SetConstraint also moves it
            // back to orgParent if the edit moved it.
            orgGeometry1.OccurrencePath = orgPath1;
            orgGeometry2.OccurrencePath = orgPath2;
            SetConstraint(orgGeometry1, orgGeometry2, orgAssyData, orgParent, bForPreview);
            mStatus = false;
            stat.AddStatusCode(status);
        }
    }

    /// <summary>
    /// Sets the geometries, data and owner on the live constraint; a new owner takes it over
    /// from the one that holds it.
    /// </summary>
    private void SetConstraint(IConstrainableEntity trackGeometry1, IConstrainableEntity trackGeometry2,
                               FreewayAssyData assyData, FreewayComponent parentComponent, bool bForPreview)
    {
        if (mAssyConstraintToEdit.ParentComponent != parentComponent)
        {
            mAssyConstraintToEdit.ParentComponent.AssyConstraints.RemoveAssyConstraint(mAssyConstraintToEdit, bForPreview);
            parentComponent.AssyConstraints.AddAssyConstraint(mAssyConstraintToEdit, bForPreview);
        }
        mAssyConstraintToEdit.FreewayTrackGeometry1 = trackGeometry1;
        mAssyConstraintToEdit.FreewayTrackGeometry2 = trackGeometry2;
        mAssyConstraintToEdit.FreewayAssyData = assyData;
        mAssyConstraintToEdit.ParentComponent = parentComponent;
        // Called after the geometries and data are set, so it works on the edited values.
        mAssyConstraintToEdit.SetConstraintType();
        // Only the new owner's browser is refreshed.
        parentComponent.AssyConstraints.UpdateBrowser(bForPreview);
    }

    /// <summary>
    /// Records the edit only when Execute succeeded. A separate constraint is built from the live
    /// one's current geometries, data, owner, UsePickPoints and ID, so the transaction holds the
    /// state after the edit apart from mOrgConstraint, which holds the state before it.
    /// </summary>
    public override void PostExecute(ref FreewayStatus stat)
    {
        bool bStatus = true;
        FreewayAssyConstraint newConstraint = null;

        if (mStatus == bStatus)
        {

            newConstraint = new FreewayAssyConstraint(mAssyConstraintToEdit.FreewayTrackGeometry1,
                                                      mAssyConstraintToEdit.FreewayTrackGeometry2,
                                                      mAssyConstraintToEdit.FreewayAssyData,
                                                      mAssyConstraintToEdit.ParentComponent);
            newConstraint.UsePickPoints = mAssyConstraintToEdit.UsePickPoints;
            newConstraint.ID = mAssyConstraintToEdit.ID;

            // New path objects are built from the edited geometries' current paths, to be recorded
            // next to the original paths.
            FreewayOccurrencePath occPath1 = new FreewayOccurrencePath(mAssyConstraintToEdit.FreewayTrackGeometry1.OccurrencePath);
            FreewayOccurrencePath occPath2 = new FreewayOccurrencePath(mAssyConstraintToEdit.FreewayTrackGeometry2.OccurrencePath);

            // The transaction gets the owner, the before and after constraints, the live
            // constraint, both pairs of paths and mIndex.
            new FIEditConstraintTransaction(mTransactionManager,
                                                     GetFreewayDocument(),
                                                     mParentComponent,
                                                     mOrgConstraint,
                                                     newConstraint,
                                                     mAssyConstraintToEdit,
                                                     mOrgOcccurrencePath1,
                                                     mOrgOcccurrencePath2,
                                                     occPath1,
                                                     occPath2,
                                                     mIndex,
                                                     GetPreviewFlag());

        }

    }

    public void SetAssyData(FreewayAssyData assyData)
    {
        mAssyData = assyData;
    }

    /// <summary>
    /// Must be called before Execute; the constraint given here is the object that is changed.
    /// </summary>
    public void SetConstraintToEdit(FreewayAssyConstraint constraintToEdit)
    {
        mAssyConstraintToEdit = constraintToEdit;
    }

    public void SetTrackGeometries(IConstrainableEntity trackGeometry1, IConstrainableEntity trackGeometry2)
    {
        mTrackGeometry1 = trackGeometry1;
        mTrackGeometry2 = trackGeometry2;
    }

    /// <summary>
    /// Full paths from the root; Execute uses them to find the new owner.
    /// </summary>
    public void SetFullOccPaths(FreewayOccurrencePath cccurrencePath1, FreewayOccurrencePath cccurrencePath2)
    {
        mFullOcccurrencePath1 = cccurrencePath1;
        mFullOcccurrencePath2 = cccurrencePath2;
    }

    /// <summary>
    /// Paths before the edit; Execute does not use them, they only go to the transaction.
    /// </summary>
    public void SetOrgOccPaths(FreewayOccurrencePath cccurrencePath1, FreewayOccurrencePath cccurrencePath2)
    {
        mOrgOcccurrencePath1 = cccurrencePath1;
        mOrgOcccurrencePath2 = cccurrencePath2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool GetOperationStatus()
    {
        return mStatus;
    }

    /// <summary>
    /// Same disposal pattern as the add request: base disposal sits in a finally block, and both
    /// branches forward the flag unchanged to the base.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
    {

        if (t)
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
