/*
 * Deletes a named view from the document. Execute removes the view from the document's named-view
 * collection, records a delete transaction for it, and then asks the document's browser to drop it
 * from favorites and create a transaction for that too. The component passed in only goes to the
 * base, and a null view makes Execute do nothing.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public 
    class 
    FIDeleteNamedViewRequest 
		: 
        FIRequest
    {
		FreewayNamedView mToDelete;
        public FIDeleteNamedViewRequest( FreewayDocument gcDocument,
                                         FreewayComponent gcComponent,
                                         FreewayNamedView pToDelete )
            : 
            base( gcDocument, gcComponent )
        {
            // If the assignment throws, the finally disposes the base before the exception leaves
            // the constructor.
            bool suceed = false;
            try
            {
                mToDelete = pToDelete;
                suceed = true;
            }
            finally
            {
                if ( !suceed )
                    base.Dispose( true );
            }
        }
        private void Finalize()
        {
        }

        public override void Execute( ref FreewayStatus status )
        {
            FreewayNamedView gcToDelete = mToDelete;
            if( null != gcToDelete )
            {
                FreewayDocument gcDocument = GetFreewayDocument( );
                // Named views are taken from the document itself; the component given to the
                // constructor plays no part here.
                gcDocument.NamedViews.Remove( gcToDelete );
                FIDeleteNamedViewTransaction fiTransaction = 
                    new FIDeleteNamedViewTransaction( GetFreewayDocument( ),
                                                      gcToDelete           );

                //Check if the instance is a favorite , If so we need to 
                //propagate the deletion into favorites and create an appropriate
                //transaction as well 
                FreewayDocument doc = GetFreewayDocument();
                Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.IBrowserControl bctrl = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
                // Called with the field, which holds the same reference as the checked local.
                bctrl.BrowserEventHandler.RemoveDeletedObjectFromFavoritesAndCreateTransaction(this.mToDelete);

            }
        }
        /// <summary>
        /// Holds no resources of its own, so the base does all disposal for either flag.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected 
        override 
        void 
        Dispose( bool p )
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
