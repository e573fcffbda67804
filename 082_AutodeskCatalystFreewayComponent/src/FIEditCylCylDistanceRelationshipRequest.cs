using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Storage;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
  /// <summary>
  /// Transaction for editing a relationship on a component.
  /// </summary>
  internal class FIEditCylCylDistanceRelationshipTransaction : FIFreewayTransaction
  {
    /// <summary>
    /// Relationship being affected by the transaction.
    /// </summary>
    private FreewayCylCylDistanceRelationship mRel;

    /// <summary>
    /// old value of the dimension before the edit.
    /// </summary>
    private double mOldValue;

    /// <summary>
    /// new value of the dimension after the edit.
    /// </summary>
    private double mNewValue;

    /// <summary>
    /// Initializes a new instance of the EditCylCylDistanceRelationshipTransaction class.
    /// </summary>
    public FIEditCylCylDistanceRelationshipTransaction( FreewayDocument gcDocument, FreewayCylCylDistanceRelationship rel, double oldValue, double newValue, [MarshalAs( UnmanagedType.U1 )] bool bPreview )
      : base( gcDocument, bPreview )
    {
      // The flag is set only after every field is assigned, so a failure part way through disposes
      // the transaction.
      bool bDisposed = false;
      try
      {
        mRel = rel;
        mOldValue = oldValue;
        mNewValue = newValue;
        bDisposed = true;
      }
      finally
      {
        if( !bDisposed )
        {
          Dispose();
        }
      }
    }

    /// <summary>
    /// .NET version of the m_pUndo method.
    /// </summary>
    public override void Undo()
    {
      mRel.Distance = mOldValue;
    }

    /// <summary>
    /// .NET version of the m_pRedo method.
    /// </summary>
    public override void Redo()
    {
      mRel.Distance = mNewValue;
    }
  }

  /// <summary>
  /// Request for editing a relationship on a component.
  /// </summary>
  public class FIEditCylCylDistanceRelationshipRequest : FIEdit3DARelationshipRequest
  {
    /// <summary>
    /// the relationship this is editing
    /// </summary>
    private FreewayCylCylDistanceRelationship mRel;

    /// <summary>
    /// Initializes a new instance of the EditCylCylDistanceRelationshipRequest class.
    /// </summary>
    public FIEditCylCylDistanceRelationshipRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim, [MarshalAs( UnmanagedType.U1 )] bool bForPreview )
      : base( gcDocument, gcComponent, dim, bForPreview  )
    {
      bool bDisposed = false;
      try
      {
        // A wrong relationship type makes this cast throw, and the finally block disposes the
        // request.
        mRel = (FreewayCylCylDistanceRelationship)Relationship;
        bDisposed = true;
      }
      finally
      {
        if( !bDisposed )
        {
          Dispose( true );
        }
      }
    }

    /// <summary>
    /// virtual method that allows sub-classes to add to the definition..
    /// </summary>
    public override FreewayRelationship OnSetup()
    {
      mRel.Distance = Value;
      return mRel;
    }

    /// <summary>
    /// (.NET equivalent to) standard 'Do' method that executes the request. Default implementation calls into OnSetup.
    /// </summary>
    public override void Execute( ref FreewayStatus status )
    {
      // The old distance is captured before the overwrite and later stored as the undo state.
      double eMem1 = mRel.Distance;
      mRel.Distance = Value;

      // Value has already been applied to the relationship when the base execution runs.
      base.Execute( ref status );
      
      // Recording happens only after a successful base.Execute, with the old and new distances as
      // the undo and redo states.
      FIEditCylCylDistanceRelationshipTransaction scoped_transaction
                      = new FIEditCylCylDistanceRelationshipTransaction(GetFreewayDocument(), mRel, eMem1, Value, Preview);
    }

    /// <summary>
    /// base class method called by the executor to notify the request it is lock in and has started.
    /// </summary>
    public override void OnLock()
    {
      // Relationship is read again at lock time, so the cached field matches the relationship the
      // executor has locked.
      mRel = (FreewayCylCylDistanceRelationship)Relationship;
    }
  }
}
