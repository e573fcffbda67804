/*
 * Deletes a work geometry from the component that owns it. Execute removes it only when the
 * component's WorkFeatures collection reports it as found. It then records a delete transaction
 * and drops the geometry from favorites through the document's browser, with its own transaction.
 * The request is always built as a non-preview instance modification and inherits that base's
 * PostExecute, which refreshes constraints and dimensions.
 */
using System;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteWorkGeometryRequest : 
        FICompInstModificationRequest
    {
        WorkGeometry mgcWorkGeometry;
        
        public FIDeleteWorkGeometryRequest( FreewayDocument gcDocument,
                                            FreewayComponent gcComponent,
                                            WorkGeometry gcWorkGeometry )
            :
            base( gcDocument, gcComponent, false )
        {
            bool succeed = false;
            try
            {
                mgcWorkGeometry = gcWorkGeometry;
                succeed = true;
            }
            finally
            {
                // dispose member variables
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
            // Find returns a Boolean here, so foundIndex is simply the value meaning found. A
            // geometry the collection does not hold leads to no removal and no transaction.
            Boolean foundIndex = true;
            
            WorkGeometry wg = mgcWorkGeometry;
            
            if( null != wg )
            {
                // The owning component is taken from the geometry itself and cast explicitly, so a
                // Component of another type throws; the component given to the constructor is not
                // used.
                FreewayComponent comp = (FreewayComponent)wg.Component;

                if ( comp.WorkFeatures.Find( mgcWorkGeometry ) == 
                     foundIndex                                   )
                {                        
                    comp.WorkFeatures.Remove( mgcWorkGeometry );

                    FIDeleteWorkGeometryTransaction fiTransaction = 
                        new FIDeleteWorkGeometryTransaction( 
                            GetFreewayDocument( ), 
                            mgcWorkGeometry );

                    //Check if the instance is a favorite , If so we need to 
                    //propagate the deletion into favorites and create an appropriate
                    //transaction as well 
                    Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.
                        GetBrowserControlFor(this.GetFreewayDocument()).BrowserEventHandler.RemoveDeletedObjectFromFavoritesAndCreateTransaction(this.mgcWorkGeometry);
                }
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
