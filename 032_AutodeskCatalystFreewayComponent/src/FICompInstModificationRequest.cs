/*
 * Base request for changes to component instances, adding a fixed post-execution step to the
 * modification request it extends. Both constructors pass their arguments straight to the base,
 * and the two-argument one leaves the preview choice to the base. PreExecute, Execute and UpdateUI
 * do nothing, so subclasses supply the actual change in Execute. PostExecute refreshes assembly
 * constraints, records an instance-modification transaction and then refreshes dimensions.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FICompInstModificationRequest 
		: FIModificationRequest
    {
        public FICompInstModificationRequest( FreewayDocument gcDocument, 
                                              FreewayComponent gcComponent,
                                              bool bForPreview                     )
            : base( gcDocument, gcComponent, bForPreview )
        {
        }

        public FICompInstModificationRequest( FreewayDocument gcDocument, 
                                              FreewayComponent gcComponent )
            : base( gcDocument, gcComponent )
        {
        }

        private void 
        Finalize( )
        {
        }

        public 
        override void 
        PreExecute( )
        {
        }

        public 
        override void 
        Execute( ref FreewayStatus status )
        {
        }

        public override void 
        PostExecute( ref FreewayStatus stat )
        {
            // Constraints are refreshed before the transaction is built and dimensions after it; a
            // subclass that overrides PostExecute replaces this whole sequence.
            UpdateAssemblyConstraints( stat );
            FICompInstModificationTransaction fiTransaction = 
                new FICompInstModificationTransaction( GetFreewayDocument( ), 
                                                       GetPreviewFlag( )     );
            UpdateDimension( stat );
        }
        
        public override void 
        UpdateUI( FreewayStatus stat )
        {
        }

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
