/*
 * Undo-stack entry paired with an instance modification. Undo and Redo change nothing themselves,
 * and PostUndo and PostRedo only refresh dimensions through the base so they match the restored
 * state.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
   internal class FICompInstModificationTransaction 
		: FIFreewayTransaction
    {
        public FICompInstModificationTransaction( FreewayDocument gcDocument,
                                                  bool bPreview                        ) 
            : base( gcDocument, bPreview )
        {

        }

        public override void 
        Undo()
        {
        }

        public override void 
        PostUndo()
        {
            base.UpdateDimension( );
        }

        public override void 
        Redo()
        {
        }

        public override void 
        PostRedo()
        {
            base.UpdateDimension( );
        }

        public override 
        uint 
        Size
        {
            get
            {
                // A fixed value that does not depend on the document or the preview flag.
                return 4;
            }
        }
    }
}
