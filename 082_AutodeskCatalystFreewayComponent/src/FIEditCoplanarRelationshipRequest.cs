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
  internal class FIEditCoplanarRelationshipTransaction : FIFreewayTransaction
  {

    /// <summary>
    /// Coplanar Relationship being affected by the transaction.
    /// </summary>
    private FreewayCoplanarRelationship mCoplanarRel;

    /// <summary>
    /// old value of the dimension before the edit.
    /// </summary>
    private double mOldValue;

    /// <summary>
    /// new value of the dimension after the edit.
    /// </summary>
    private double mNewValue;

    /// <summary>
    /// Initializes a new instance of the EditCoplanarRelationshipTransaction class.
    /// </summary>
    public FIEditCoplanarRelationshipTransaction( FreewayDocument gcDocument, FreewayCoplanarRelationship rel, double oldValue, double newValue, [MarshalAs( UnmanagedType.U1 )] bool bPreview )
      : base( gcDocument, bPreview )
    {
      bool bDisposed = false;
      try
      {
        // The flag is set last, so an exception during assignment disposes the transaction in the
        // finally block.
        mCoplanarRel   = rel;
        mOldValue      = oldValue;
        mNewValue      = newValue;
        bDisposed      = true;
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
      // Undo restores only the offset; the grounded face chosen in OnSetup is not reverted here.
      mCoplanarRel.Offset = mOldValue;
    }

    /// <summary>
    /// .NET version of the m_pRedo method.
    /// </summary>
    public override void Redo()
    {
      mCoplanarRel.Offset = mNewValue;
    }
  }

  /// <summary>
  /// Request for editing a relationship on a component.
  /// </summary>
  public class FIEditCoplanarRelationshipRequest : FIRelationshipRequest
  {
    /// <summary>
    /// new offset for the coplanar relationship
    /// </summary>
    private double mNewOffset;

    /// <summary>
    /// old offset for the coplanar relationship
    /// </summary>
    private double mOldOffset;

    /// <summary>
    /// the relationship to set offset for
    /// </summary>
    private FreewayCoplanarRelationship mCoplanarRel;


    /// <summary>
    /// Initializes a new instance of the FIEditCoplanarRelationshipRequest class.
    /// </summary>
    public FIEditCoplanarRelationshipRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, FreewayCoplanarRelationship coplanarRel, double offset, [MarshalAs( UnmanagedType.U1 )] bool bForPreview )
      : base ( gcDocument, gcComponent, bForPreview )
    {
      bool bDisposed = false;
      try
      {
        mNewOffset = offset;
        // The old offset is read at construction, not at execution, so a change to the offset
        // between the two steps is lost on undo.
        mOldOffset = coplanarRel.Offset;

        mCoplanarRel = coplanarRel;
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
      // OnSetup applies the new offset and then sets face 0 as the default grounded face before
      // the relationship is returned.
      mCoplanarRel.Offset = mNewOffset;
      SetDefaultFaceGrounded( 0 );
      return mCoplanarRel;
    }


    /// <summary>
    /// (.NET equivalent to) standard 'Do' method that executes the request. Default implementation calls into OnSetup.
    /// </summary>
    public override void Execute( ref FreewayStatus status )
    {
      base.Execute( ref status );

      // The as cast gives null if Relationship is not coplanar, and the transaction would then
      // fail on its first Undo or Redo.
      FreewayCoplanarRelationship rel = Relationship as FreewayCoplanarRelationship;

      // The transaction uses the offsets captured at construction and OnSetup, not values read
      // after execution.
      FIEditCoplanarRelationshipTransaction scoped_transaction
                         = new FIEditCoplanarRelationshipTransaction(GetFreewayDocument(), rel, mOldOffset, mNewOffset, Preview);
    }

    /// <summary>
    /// Destructor
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool p )
    {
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
