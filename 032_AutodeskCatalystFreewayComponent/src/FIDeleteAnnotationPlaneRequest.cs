/*
 * Deletes an annotation plane from its component. Execute casts the stored plane to its framework
 * type, strips its generated tags, removes it from the component's plane collection, and clears
 * the active plane if that was the one removed. It then records a delete transaction and lets the
 * document's browser drop the plane from favorites with a transaction of its own. A null plane
 * makes Execute do nothing.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.PlugIns;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteAnnotationPlaneRequest 
		: FIModificationRequest
    {
		AnnotationPlane mgcAnnotationPlane;

        /// <summary>
        /// The base always receives false, so this delete never runs as a preview.
        /// </summary>
        public FIDeleteAnnotationPlaneRequest( FreewayDocument gcDocument,
                                               FreewayComponent gcComponent,
                                               AnnotationPlane gcAnnotationPlane )
            : base( gcDocument, gcComponent, false )
        {
            bool succeed = false;
            try
            {
                mgcAnnotationPlane = gcAnnotationPlane;
                succeed = true;
            }
            finally
            {
                // need to dispose member variables
                if ( !succeed )
                    base.Dispose( true );
            }
        } 

        private void Finalize()
        {
        }
        
        public override void 
        Execute( ref FreewayStatus status )
        {
			// An explicit cast: a null plane stays null and leads to no action, while a plane of
			// another type throws before anything is removed.
			FreewayAnnotationPlane gcFreewayAnnotationPlane = 
                (FreewayAnnotationPlane)( mgcAnnotationPlane );

            if ( null != gcFreewayAnnotationPlane )
            {
                FreewayComponent gcFreewayComponent = 
                    gcFreewayAnnotationPlane.Component;

                // Generated tags are removed while the plane still belongs to the component,
                // before it leaves the collection.
                gcFreewayAnnotationPlane.RemoveGenTags();

                gcFreewayComponent.AnnotationPlanes.Remove( gcFreewayAnnotationPlane );
                
                // Without this reset the component would keep an active plane that is no longer in
                // its collection.
                if( gcFreewayComponent.AnnotationPlanes.ActiveAnnotationPlane == 
                    gcFreewayAnnotationPlane )
                {
                    gcFreewayComponent.AnnotationPlanes.ActiveAnnotationPlane = 
                        null;
                }

                // Delete transaction
                FIDeleteAnnotationPlaneTransaction fiTransaction = new 
                FIDeleteAnnotationPlaneTransaction( GetFreewayDocument(), 
                                                    gcFreewayAnnotationPlane );

                //Check if the instance is a favorite , If so we need to 
                //propagate the deletion into favorites and create an appropriate
                //transaction as well 
                FreewayDocument doc = GetFreewayDocument();
                Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.IBrowserControl bctrl = Autodesk.Catalyst.Freeway.Components.Browser.PlugIn.FreewayBrowserPlugIn.BrowserManager.GetBrowserControlFor(doc);
                // Runs last, after the delete transaction has been built, and receives the same
                // cast plane.
                bctrl.BrowserEventHandler.RemoveDeletedObjectFromFavoritesAndCreateTransaction(gcFreewayAnnotationPlane);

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
