using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Storage;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
  /// <summary>
  /// Request for creating a relationship on components.
  /// </summary>
  public class FIConcentricRelationshipRequest : FIRelationshipRequest
  {
    /// <summary>
    /// Initializes a new instance of the FIConcentricRelationshipRequest class.
    /// </summary>
    public FIConcentricRelationshipRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs( UnmanagedType.U1 )] bool bForPreview )
      : base( gcDocument, gcComponent, bForPreview )
    {
    }

    /// <summary>
    /// virtual method that allows sub-classes to add to the definition..
    /// </summary>
    public override FreewayRelationship OnSetup()
    {
      // AddConcentric uses the faces already collected on the request, so they must be added
      // before execution; its result is stored in Relationship for the transaction below.
      FreewayRelationship existingRel = GetFreewayComponent().Relationships.AddConcentric( Faces );
      mRelationship = existingRel;
      return existingRel;
    }

    /// <summary>
    /// (.NET equivalent to) standard 'Do' method that executes the request. Default implementation calls into OnSetup.
    /// </summary>
    public override void Execute( ref FreewayStatus status )
    {
      base.Execute( ref status );

      // The create transaction reads Relationship after base.Execute, which fills it through
      // OnSetup; it is recorded only if execution does not throw.
      FICreateRelationshipTransaction scoped_transaction
                          = new FICreateRelationshipTransaction(GetFreewayDocument(), Relationship, Preview);
    }

    /// <summary>
    /// Destructor
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool p )
    {
      // Both branches end in base.Dispose with the incoming flag; the empty try block only puts
      // the disposing call inside a finally.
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
