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
  internal class FIEditCylCylRadialDistanceRelationshipTransaction : FIFreewayTransaction
  {
    /// <summary>
    /// Relationship being affected by the transaction.
    /// </summary>
    private FreewayCylCylRadialDistanceRelationship mRel;

    /// <summary>
    /// old value of the dimension before the edit.
    /// </summary>
    private double mOldValue;

    /// <summary>
    /// new value of the dimension after the edit.
    /// </summary>
    private double mNewValue;

    /// <summary>
    /// Initializes a new instance of the EditCylCylRadialDistanceRelationshipTransaction class.
    /// </summary>
    public FIEditCylCylRadialDistanceRelationshipTransaction( FreewayDocument gcDocument, FreewayCylCylRadialDistanceRelationship rel, double oldValue, double newValue, [MarshalAs( UnmanagedType.U1 )] bool bPreview )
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
  public class FIEditCylCylRadialDistanceRelationshipRequest : FIEdit3DARelationshipRequest
  {
    /// <summary>
    /// the relationship this is editing
    /// </summary>
    private FreewayCylCylRadialDistanceRelationship mRel;

    /// <summary>
    /// Initializes a new instance of the EditCylCylRadialDistanceRelationshipRequest class.
    /// </summary>
    public FIEditCylCylRadialDistanceRelationshipRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim, [MarshalAs( UnmanagedType.U1 )] bool bForPreview )
      : base( gcDocument, gcComponent, dim, bForPreview  )
    {
      bool bDisposed = false;
      try
      {
        // Any relationship type other than a radial distance relationship makes this cast throw,
        // disposing the request.
        mRel = (FreewayCylCylRadialDistanceRelationship)Relationship;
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
      // The radial distance is read before the overwrite, and that reading becomes the undo state.
      double eMem1 = mRel.Distance;
      mRel.Distance = Value;

      // The base execution sees the new radial distance.
      base.Execute( ref status );
      
      // The undo and redo values are recorded only after execution completes.
      FIEditCylCylRadialDistanceRelationshipTransaction scoped_transaction
                      = new FIEditCylCylRadialDistanceRelationshipTransaction(GetFreewayDocument(), mRel, eMem1, Value, Preview);
    }

    /// <summary>
    /// base class method called by the executor to notify the request it is lock in and has started.
    /// </summary>
    public override void OnLock()
    {
      // The field is re-read from Relationship when the request is locked.
      mRel = (FreewayCylCylRadialDistanceRelationship)Relationship;
    }
  }
}
