using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Request of delete drawing view
    /// </summary>
    public class DeleteDrawingViewRequest : FIRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DeleteDrawingViewRequest( FreewayDocument gcDocument )
            : base( gcDocument, null )
        {
            mgcViews = new System.Collections.Generic.List<FreewayDrawingView>();
            mgcLayout = null;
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
            // One transaction records every view removed by this request, so a single undo
            // restores them all.
            FIFreewayDrawingViewTransaction transaction = new FIFreewayDrawingViewTransaction( doc, mgcLayout, false );
            foreach( FreewayDrawingView view in mgcViews )
            {
                // Each view is recorded before it is removed from the layout, so the transaction
                // still holds it for undo. SetLayout must be called before Execute when any view
                // was queued.
                transaction.SetDrawingViewRemoved( view );
                mgcLayout.RemoveView( view );
            }
            // With no views queued, the transaction still records the active sheet index.
            transaction.SetActiveSheetIndex( doc.ActiveSheetIndex );
        }

        public override void ExecuteForPreview()
        {
        }
        
        /// <summary>
        /// Add a drawing view which will be deleted later
        /// </summary>
        public void SetView( FreewayDrawingView gcView )
        {
            // Duplicates are not filtered; a view added twice is recorded and removed twice.
            mgcViews.Add( gcView );
        }

        /// <summary>
        /// Set the layout in which the view is deleted
        /// </summary>
        public void SetLayout( FreewayDrawingLayout gcLayout )
        {
            mgcLayout = gcLayout;
        }

        private System.Collections.Generic.List<FreewayDrawingView> mgcViews;
        private FreewayDrawingLayout mgcLayout;
    }
}
