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
  internal class FIEditPerpendicularRelationshipTransaction : FIFreewayTransaction
  {

    /// <summary>
    /// Perp Relationship being affected by the transaction.
    /// </summary>
    private FreewayPerpendicularRelationship mPerpRel;

    /// <summary>
    /// old value of the dimension before the edit.
    /// </summary>
    private double mOldValue;

    /// <summary>
    /// new value of the dimension after the edit.
    /// </summary>
    private double mNewValue;


    /// <summary>
    /// Initializes a new instance of the EditPerpendicularRelationshipTransaction class.
    /// </summary>
    public FIEditPerpendicularRelationshipTransaction( FreewayDocument gcDocument, FreewayPerpendicularRelationship rel, double oldValue, double newValue, [MarshalAs( UnmanagedType.U1 )] bool bPreview )
      : base( gcDocument, bPreview )
    {
      // The transaction is disposed only if an exception prevents the flag from being set.
      bool bDisposed = false;
      try
      {
        mPerpRel   = rel;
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
      // Undo and Redo restore Angle to the stored old and new values; the angle is kept as a
      // double in whatever unit the relationship uses.
      mPerpRel.Angle = mOldValue;
    }

    /// <summary>
    /// .NET version of the m_pRedo method.
    /// </summary>
    public override void Redo()
    {
      mPerpRel.Angle = mNewValue;
    }
  }
}
