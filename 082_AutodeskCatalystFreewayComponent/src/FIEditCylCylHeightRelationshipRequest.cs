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
  internal class FIEditCylCylHeightRelationshipTransaction : FIFreewayTransaction
  {
    /// <summary>
    /// Relationship being affected by the transaction.
    /// </summary>
    private FreewayCylCylHeightRelationship mRel;

    /// <summary>
    /// old value of the dimension before the edit.
    /// </summary>
    private double mOldValue;

    /// <summary>
    /// new value of the dimension after the edit.
    /// </summary>
    private double mNewValue;

    /// <summary>
    /// Initializes a new instance of the EditCylCylHeightRelationshipTransaction class.
    /// </summary>
    public FIEditCylCylHeightRelationshipTransaction( FreewayDocument gcDocument, FreewayCylCylHeightRelationship rel, double oldValue, double newValue, [MarshalAs( UnmanagedType.U1 )] bool bPreview )
      : base( gcDocument, bPreview )
    {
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
      // Undo restores only Height; nothing else on the relationship is saved.
      mRel.Height = mOldValue;
    }

    /// <summary>
    /// .NET version of the m_pRedo method.
    /// </summary>
    public override void Redo()
    {
      mRel.Height = mNewValue;
    }
  }

  /// <summary>
  /// Request for editing a relationship on a component.
  /// </summary>
  public class FIEditCylCylHeightRelationshipRequest : FIEdit3DARelationshipRequest
  {
    /// <summary>
    /// the relationship this is editing
    /// </summary>
    private FreewayCylCylHeightRelationship mRel;

    /// <summary>
    /// Initializes a new instance of the EditCylCylHeightRelationshipRequest class.
    /// </summary>
    public FIEditCylCylHeightRelationshipRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim, [MarshalAs( UnmanagedType.U1 )] bool bForPreview )
      : base( gcDocument, gcComponent, dim, bForPreview  )
    {
      bool bDisposed = false;
      try
      {
        // The cast fails for any relationship other than a height relationship, and the request is
        // then disposed.
        mRel = (FreewayCylCylHeightRelationship)Relationship;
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
      mRel.Height = Value;
      return mRel;
    }

    /// <summary>
    /// (.NET equivalent to) standard 'Do' method that executes the request. Default implementation calls into OnSetup.
    /// </summary>
    public override void Execute( ref FreewayStatus status )
    {
      // The height is read before Value replaces it, because that reading becomes the undo value.
      double eMem1 = mRel.Height;
      mRel.Height = Value;

      // The base execution runs with the new height already set.
      base.Execute( ref status );
      
      // The transaction is recorded after execution, with the prior height for undo and Value for
      // redo.
      FIEditCylCylHeightRelationshipTransaction scoped_transaction
                      = new FIEditCylCylHeightRelationshipTransaction(GetFreewayDocument(), mRel, eMem1, Value, Preview);
    }

    /// <summary>
    /// base class method called by the executor to notify the request it is lock in and has started.
    /// </summary>
    public override void OnLock()
    {
      // The field is refreshed from Relationship when the request is locked.
      mRel = (FreewayCylCylHeightRelationship)Relationship;
    }
  }
}
