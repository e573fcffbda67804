using System.Runtime.ExceptionServices;
using System.Security;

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
  internal class FIEditCylRadiusRelationshipTransaction : FIFreewayTransaction
  {
    /// <summary>
    /// Relationship being affected by the transaction.
    /// </summary>
    private FreewayCylRadiusRelationship mRel;

    /// <summary>
    /// old value of the dimension before the edit.
    /// </summary>
    private double mOldValue;

    /// <summary>
    /// new value of the dimension after the edit.
    /// </summary>
    private double mNewValue;

    /// <summary>
    /// whether the dimension that was edited was a radius dimension.
    /// </summary>
    private bool mIsRadius;

    /// <summary>
    /// Initializes a new instance of the EditCylRadiusRelationshipTransaction class.
    /// </summary>
    public FIEditCylRadiusRelationshipTransaction( FreewayDocument gcDocument, FreewayCylRadiusRelationship rel, double oldValue, double newValue, [MarshalAs( UnmanagedType.U1 )] bool isRadius, [MarshalAs( UnmanagedType.U1 )] bool bPreview )
      : base( gcDocument, bPreview )
    {
      bool bDisposed = false;
      try
      {
        mRel = rel;
        mOldValue = oldValue;
        mNewValue = newValue;
        mIsRadius = isRadius;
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
      mRel.Size = mOldValue;
    }

    /// <summary>
    /// .NET version of the m_pRedo method.
    /// </summary>
    public override void Redo()
    {
      mRel.Size = mNewValue;
    }
  }

  /// <summary>
  /// Request for editing a relationship on a component.
  /// </summary>
  public class FIEditCylRadiusRelationshipRequest : FIEdit3DARelationshipRequest
  {
    /// <summary>
    /// the relationship this is editing
    /// </summary>
    private FreewayCylRadiusRelationship mRel;

    /// <summary>
    /// Initializes a new instance of the EditCylRadiusRelationshipRequest class.
    /// </summary>
    public FIEditCylRadiusRelationshipRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim, [MarshalAs( UnmanagedType.U1 )] bool bForPreview )
      : base( gcDocument, gcComponent, dim, bForPreview  )
    {
      bool bDisposed = false;
      try
      {
        // Diameter and radial dimensions both map to this request, so in either case Relationship
        // must be a cylinder radius relationship or this cast throws.
        mRel = (FreewayCylRadiusRelationship)Relationship;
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
      mRel.Size = Value;
      return mRel;
    }

    /// <summary>
    /// (.NET equivalent to) standard 'Do' method that executes the request. Default implementation calls into OnSetup.
    /// </summary>
    public override void Execute( ref FreewayStatus status )
    {
      // The size is read before being overwritten so it can serve as the undo value.
      double eMem1 = mRel.Size;
      mRel.Size = Value;

      // Size already holds Value when the base execution runs.
      base.Execute( ref status );
      
      // isRadius is always passed as true, even when the request was chosen for a diameter
      // dimension.
      FIEditCylRadiusRelationshipTransaction scoped_transaction
                      = new FIEditCylRadiusRelationshipTransaction(GetFreewayDocument(), mRel, eMem1, Value, true, Preview);
    }

    /// <summary>
    /// base class method called by the executor to notify the request it is lock in and has started.
    /// </summary>
    public override void OnLock()
    {
      mRel = (FreewayCylRadiusRelationship)Relationship;
    }

    /// <summary>
    /// Destructor
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool p )
    {
      // Both branches call base.Dispose with the same flag; the empty try block only ensures the
      // disposing call runs inside a finally.
      if( p )
      {
        try
        {
        }
        finally
        {
          base.Dispose( true );
        }
      }
      else
      {
        base.Dispose( false );
      }
    }
  }
}
