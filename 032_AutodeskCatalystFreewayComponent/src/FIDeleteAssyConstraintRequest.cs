/*
 * Deletes an assembly constraint from its parent component. Execute removes it from the parent's
 * constraint collection, records a delete transaction for the same constraint, and then has the
 * document's browser remove it from favorites with its own transaction. Construction only stores
 * the constraint, always as a non-preview request, and a null constraint makes Execute do nothing.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteAssyConstraintRequest 
		: FIModificationRequest
    {
        FreewayAssyConstraint mgcAssyConstraint;
        
        public 
        FIDeleteAssyConstraintRequest( FreewayDocument gcDocument,
                                       FreewayComponent gcComponent,
                                       FreewayAssyConstraint gcAssyConstraint )
            : 
            base( gcDocument, gcComponent, false )
        {
            // If storing the field throws, the finally disposes the base at once, so base disposal
            // still runs for a request that failed to construct.
            bool succeed = false;
            try
            {
                mgcAssyConstraint = gcAssyConstraint;
                succeed = true;
            }
            finally
            {
                // need to dispose member variables
                if ( !succeed )
                    base.Dispose( true );
            }
        }
        private void 
        Finalize()
        {
        }
        
        public 
        override 
        void 
        Execute( ref FreewayStatus status )
        {
            FreewayAssyConstraint gcAssyConstraint = mgcAssyConstraint;
            if( null != gcAssyConstraint )
            {
                // The false argument goes unchanged to RemoveAssyConstraint. The parent is reached
                // through the constraint itself, not through the component given to the
                // constructor.
                gcAssyConstraint.ParentComponent.AssyConstraints.RemoveAssyConstraint( 
                    gcAssyConstraint, 
                    false );

                // The transaction and the favorites step both read the field directly, which holds
                // the same reference as the checked local.
                FIDeleteAssyConstraintTransaction fiTransaction = 
                    new FIDeleteAssyConstraintTransaction( 
                        GetFreewayDocument( ),
						mgcAssyConstraint );

                //Check if the instance is a favorite , If so we need to 
                //propagate the deletion into favorites and create an appropriate
                //transaction as well 
                FreewayDocument doc = GetFreewayDocument();
                Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.IBrowserControl bctrl = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
                bctrl.BrowserEventHandler.RemoveDeletedObjectFromFavoritesAndCreateTransaction(this.mgcAssyConstraint);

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
