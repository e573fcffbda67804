/*
 * Abstract base for the Freeway edge and face creation transactions; it passes the document and
 * preview flag straight to FreewayTransaction.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;


namespace Autodesk.Catalyst.Freeway.Components.FITransaction
{
    public class FIFreewayTransaction_DummyLoader
    {
    };
    public abstract class FIFreewayTransaction : FreewayTransaction
    {
        public FIFreewayTransaction(FreewayDocument gcDocument, bool preview) : base(gcDocument, preview)
        {
        }
    }
}
