/*
 * Deletes a relationship from its parent. Execute removes it through its own Parent and records a
 * FIDeleteRelationshipTransaction with the request's preview flag. It then removes the
 * relationship from favorites through the document's browser, with a further transaction. A null
 * relationship makes Execute do nothing.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteRelationshipRequest : 
        FIRequest
    {
        FreewayRelationship mToDelete;

        public FIDeleteRelationshipRequest( FreewayDocument gcDocument,
                                            FreewayComponent gcComponent,
                                            FreewayRelationship pToDelete )
            : base( gcDocument, gcComponent )
        {
            // If the assignment throws, the base is disposed in the finally, so a failed
            // construction does not skip base cleanup.
            bool success = false;
            try
            {
                mToDelete = pToDelete;
                success = true;
            }
            finally
            {
                if ( !success )
                {
                    base.Dispose(true);
                }
            }
        } 
        
        private void Finalize()
        {
        }

        public 
        override void 
        Execute( ref FreewayStatus status )
        {
            FreewayRelationship gcRelationship = mToDelete;
            if( null != gcRelationship )
            {
                // FIDeleteRelationshipTransaction undoes and redoes this by calling Add and Remove
                // on this same Parent, and it skips both when Parent is null.
                gcRelationship.Parent.Remove( gcRelationship );
                FreewayDocument gcDocument = GetFreewayDocument( );
                // The preview flag comes from the request through GetPreviewFlag instead of being
                // fixed to false in the constructor.
                FIDeleteRelationshipTransaction fiTransaction = 
                    new FIDeleteRelationshipTransaction( gcDocument,
                                                         mToDelete,
                                                         GetPreviewFlag( ) );

                //Check if the instance is a favorite , If so we need to 
                //propagate the deletion into favorites and create an appropriate
                //transaction as well 
                Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.IBrowserControl bctrl = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(gcDocument);
                bctrl.BrowserEventHandler.RemoveDeletedObjectFromFavoritesAndCreateTransaction(this.mToDelete);
            }
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool p )
        {
            if ( p )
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
