/*
 * Adds a 2D sheet to the document and records the change in a sheet transaction. Execute reads the
 * active sheet index, adds the sheet, hands the new sheet to the transaction, then reads the index
 * again, so the transaction holds the value from both sides of the add. No preview work is done.
 */
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Class AddSheet2D Request
    /// </summary>
    public class AddSheet2DRequest : FIRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AddSheet2DRequest( FreewayDocument gcDocument )
            : base( gcDocument, null )
        {
        }

        /// <summary>
        /// Disposes resources
        /// </summary>
        protected override void Dispose( bool bDisposing )
        {
            if( bDisposing )
            {
                try
                {
                    // Nothing to clean up
                }
                finally
                {
                    // Running the base disposal in finally means it still runs if the cleanup
                    // above ever throws.
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }
        
        /// <summary>
        /// Execute the request
        /// </summary>
        public override void Execute( ref FreewayStatus status )
        {
            FreewayDocument doc = this.GetFreewayDocument();
            FIFreewaySheet2DTransaction transaction = new FIFreewaySheet2DTransaction( doc, false );
            // Read before AddSheet2D, because the index read again after that call may differ.
            transaction.SetActiveIndexBefore( doc.ActiveSheetIndex );
            FreewaySheet2D sheet2DAdded = doc.AddSheet2D();
            transaction.SetSheet2DAdded( sheet2DAdded );
            transaction.SetActiveIndexAfter( doc.ActiveSheetIndex );
        }

        public override void ExecuteForPreview()
        {
        }
    }
}
