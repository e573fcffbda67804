/*
 * Undo/redo record for deleting a named view: Undo adds the stored view back to the document's
 * NamedViews and Redo removes it again.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    internal class FIDeleteNamedViewTransaction : FIFreewayTransaction
    {
        private FreewayNamedView mFreewayNamedView;

        public FIDeleteNamedViewTransaction(FreewayDocument gcDocument, FreewayNamedView view) 
            : base(gcDocument, false)
        {
            try
            {
                this.mFreewayNamedView = view;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            FreewayDocument document = (FreewayDocument)this.Document;
            // The view is not checked for null; whatever the constructor received is added back as
            // is.
            document.NamedViews.Add(mFreewayNamedView);
        }

        public override void Redo()
        {
            FreewayDocument document = (FreewayDocument)this.Document;
            document.NamedViews.Remove(mFreewayNamedView);
        }
    }
}
