/*
 * Creates a named view from a stored name and pairs it with a transaction that takes it out of and
 * puts it back into the document's named view list. The request keeps only the name until Execute,
 * which builds the view through FIModelingUtil and then constructs the transaction with that view.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Class for naming view Add Request
    /// </summary>
    public class FINamedViewRequest : FIModificationRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FINamedViewRequest( FreewayDocument gcDocument, FreewayComponent gcComponent, string namedViewName, bool bForPreview )
            : base( gcDocument, gcComponent, bForPreview )
        {
            mNamedViewName = namedViewName;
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
            FreewayNamedView gcNamedView = FIModelingUtil.CreateNamedView( doc, this.mNamedViewName );

            // The transaction is not kept here; its Undo removes and its Redo re-adds this exact
            // named view object, so both act on the instance just created.
            new FINamedViewTransaction( doc, gcNamedView,false);
        }

        private string mNamedViewName;
    }

    public class FINamedViewTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Holds the named view by reference, so Undo and Redo each act on that one instance.
        /// </summary>
        public FINamedViewTransaction( FreewayDocument gcDocument, FreewayNamedView gcNamedView, bool bPreview ) : base( gcDocument, bPreview )
        {
            mgcNamedView = gcNamedView;
        }

        public override void Undo()
        {
            ( ( FreewayDocument )Document ).NamedViews.Remove( mgcNamedView );
        }

        public override void Redo()
        {
            ( ( FreewayDocument )Document ).NamedViews.Add( mgcNamedView );
        }

        private FreewayNamedView mgcNamedView;
    }
}
