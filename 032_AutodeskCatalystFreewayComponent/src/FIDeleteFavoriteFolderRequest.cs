/*
 * Two requests that delete nodes from nested hierarchies: a favorites folder and a surface group.
 * Each stores its target at construction and, in Execute, detaches it from where it sits and
 * records a matching delete transaction; a null target does nothing. A favorites folder is only
 * removed when it has a parent. A surface group with no parent is removed from its component's
 * top-level group list instead. Both derive from the plain request base rather than the
 * modification request.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteFavoriteFolderRequest
        : FIRequest
    {
        private FreewayFavorites mToDelete;

        public FIDeleteFavoriteFolderRequest( FreewayDocument gcDocument,
                                              FreewayComponent gcComponent,
                                              FreewayFavorites pToDelete )
            : base( gcDocument, gcComponent )
        {
            // If storing the field throws, the finally disposes the base straight away, so the
            // failed request is not left half built.
            bool succeed = false;
            try
            {
                mToDelete = pToDelete;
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

        public override void 
        Execute( ref FreewayStatus status )
        {
            FreewayFavorites gcToDelete = mToDelete;
            if( null != gcToDelete )
            {
                FreewayFavorites gcParent = gcToDelete.Parent;

                // A folder without a parent is left in place and no transaction is created; no
                // status code is added either.
                if( null != gcParent )
                {
                    gcParent.Remove( gcToDelete );

                    // The transaction receives only the folder, not its former parent.
                    FIDeleteFavoriteFolderTransaction fiTransaction = 
                        new FIDeleteFavoriteFolderTransaction( GetFreewayDocument( ),
                                                               gcToDelete          );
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

    public class FIDeleteGroupRequest
        : FIRequest
    {
        FreewaySurfaceGroup mToDelete;

        public 
        FIDeleteGroupRequest( FreewayDocument      gcDocument,
                              FreewayComponent     gcComponent,
                              FreewaySurfaceGroup  gcToDelete   )
            : 
            base( gcDocument, gcComponent )
        {
            bool succeed = false;
            try
            {
                mToDelete = gcToDelete;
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
            FreewaySurfaceGroup gcToDelete = mToDelete;
            if( null != gcToDelete )
            {
                // The group's Parent decides both where it is removed from and which parent the
                // transaction is given.
                FreewaySurfaceGroup gcParent = gcToDelete.Parent;

                if( null == gcParent )
                {
                    //If gcParent is null then its at the component level.
                    gcToDelete.FreewayComponent.FreewaySurfaceGroups.Remove( gcToDelete );
                    // null is passed as the parent to match the component-level removal above.
                    // base.Preview carries the request's preview setting.
                    FIDeleteGroupTransaction fiTransaction = 
                        new FIDeleteGroupTransaction( GetFreewayDocument( ),
                                                      gcToDelete,
                                                      null,
                                                      base.Preview );
                }
                else
                {	
                    // A nested group is removed from its parent group only, and that parent goes
                    // to the transaction.
                    gcParent.Remove( gcToDelete );
                    //delete transaction
                    FIDeleteGroupTransaction fiTransaction = 
                        new FIDeleteGroupTransaction( GetFreewayDocument( ),
                                                      gcToDelete,
                                                      gcParent,
                                                      base.Preview );                
                }
            }
        }
        /// <summary>
        /// Nothing of its own to release: both flags go straight to the base, and the finally makes
        /// sure the base call runs.
        /// </summary>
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
