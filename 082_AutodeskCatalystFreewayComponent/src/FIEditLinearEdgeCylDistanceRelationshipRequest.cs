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
  internal class FIEditLinearEdgeCylDistanceRelationshipTransaction : FIFreewayTransaction
  {
    /// <summary>
    /// Relationship being affected by the transaction.
    /// </summary>
    private FreewayLinearEdgeCylDistanceRelationship mRel;

    /// <summary>
    /// old value of the dimension before the edit.
    /// </summary>
    private double mOldValue;

    /// <summary>
    /// new value of the dimension after the edit.
    /// </summary>
    private double mNewValue;

    /// <summary>
    /// Initializes a new instance of the EditLinearEdgeCylDistanceRelationshipTransaction class.
    /// </summary>
    public FIEditLinearEdgeCylDistanceRelationshipTransaction( FreewayDocument gcDocument, FreewayLinearEdgeCylDistanceRelationship rel, double oldValue, double newValue, [MarshalAs( UnmanagedType.U1 )] bool bPreview )
      : base( gcDocument, bPreview )
    {
      // The flag is set last, so any exception before it leaves it false and the finally block
      // disposes the partly built transaction before the exception propagates.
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
      // Undo and Redo only reassign Distance from the two stored values, so repeating either one
      // leaves the same result.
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
  public class FIEditLinearEdgeCylDistanceRelationshipRequest : FIEdit3DARelationshipRequest
  {
    /// <summary>
    /// the relationship this is editing
    /// </summary>
    private FreewayLinearEdgeCylDistanceRelationship mRel;

    /// <summary>
    /// Initializes a new instance of the EditLinearEdgeCylDistanceRelationshipRequest class.
    /// </summary>
    public FIEditLinearEdgeCylDistanceRelationshipRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim, [MarshalAs( UnmanagedType.U1 )] bool bForPreview )
      : base( gcDocument, gcComponent, dim, bForPreview  )
    {
      bool bDisposed = false;
      try
      {
        // The cast throws InvalidCastException if the base relationship is of another type; the
        // finally block then disposes the request before the exception leaves the constructor.
        mRel = (FreewayLinearEdgeCylDistanceRelationship)Relationship;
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
      // The current distance is read before it is overwritten, because it becomes the undo value
      // stored in the transaction below.
      double eMem1 = mRel.Distance;
      // The new distance is applied before base.Execute runs, so the base execution sees the
      // edited value.
      mRel.Distance = Value;

      base.Execute( ref status );
      
      // The transaction is created only after base.Execute returns, capturing the old value and
      // Value as the undo and redo states; if base.Execute throws, no transaction is recorded.
      FIEditLinearEdgeCylDistanceRelationshipTransaction scoped_transaction
                      = new FIEditLinearEdgeCylDistanceRelationshipTransaction(GetFreewayDocument(), mRel, eMem1, Value, Preview);
    }

    /// <summary>
    /// base class method called by the executor to notify the request it is lock in and has started.
    /// </summary>
    public override void OnLock()
    {
      // The relationship is fetched again when the request is locked, so mRel follows whatever
      // Relationship holds at that point rather than the value seen at construction.
      mRel = (FreewayLinearEdgeCylDistanceRelationship)Relationship;
    }
  }
}
