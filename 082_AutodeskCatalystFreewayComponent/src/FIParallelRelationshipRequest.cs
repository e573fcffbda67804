using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
  /// <summary>
  /// Request for creating a parallel relationship between the referenced faces of a component.
  /// </summary>
  public class FIParallelRelationshipRequest : FIRelationshipRequest
  {
    public FIParallelRelationshipRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs( UnmanagedType.U1 )] bool bForPreview )
      : base( gcDocument, gcComponent, bForPreview )
    {
    }

    /// <summary>
    /// Makes the parallel relationship of the faces collected on the request.
    /// </summary>
    public override FreewayRelationship OnSetup()
    {
      FreewayRelationship existingRel = GetFreewayComponent().Relationships.AddParallel( Faces );
      mRelationship = existingRel;
      return existingRel;
    }

    /// <summary>
    /// Executes the request (the solve creates the relationship through OnSetup) and records it for undo.
    /// </summary>
    public override void Execute( ref FreewayStatus status )
    {
      base.Execute( ref status );
      FICreateRelationshipTransaction scoped_transaction
                          = new FICreateRelationshipTransaction(GetFreewayDocument(), Relationship, Preview);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool p )
    {
      base.Dispose( p );
    }
  }
}
