/*
 * Undo-stack entry for a removed relationship. Undo adds the stored relationship back to its
 * Parent and Redo removes it again. Both do nothing when the relationship or its Parent is null,
 * so they depend on the relationship still pointing to its parent after being removed.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public 
    class 
    FIDeleteRelationshipTransaction 
		: 
        FIFreewayTransaction
    {
        private FreewayRelationship mFreewayRelationship;
        public 
        FIDeleteRelationshipTransaction( FreewayDocument gcDocument,
                                         FreewayRelationship rel, 
                                         bool bPreview                   )
            :
            base( gcDocument, bPreview )
        {
            bool succeed = false;
            try 
            {
                mFreewayRelationship = rel;
                succeed = true;
            }
            finally
            {
                // A failed construction disposes this transaction through its IDisposable
                // interface instead of a base call.
                if ( !succeed )
                    ( (IDisposable)this ).Dispose( );
            }
        }
        public 
        override 
        void 
        Undo()
        {
            FreewayRelationship gcRelationship = mFreewayRelationship;
            if( null != gcRelationship &&
                null != gcRelationship.Parent )
            {
                gcRelationship = mFreewayRelationship;
                // No check is made on whether the parent already holds the relationship before it
                // is added.
                gcRelationship.Parent.Add( gcRelationship );
            }
        }
        public 
        override 
        void 
        Redo( )
        {
            FreewayRelationship gcRelationship = mFreewayRelationship;
            if( null != gcRelationship &&
                null != gcRelationship.Parent )
            {
                gcRelationship = mFreewayRelationship;
                gcRelationship.Parent.Remove( gcRelationship );
            }
        }
    }
}
