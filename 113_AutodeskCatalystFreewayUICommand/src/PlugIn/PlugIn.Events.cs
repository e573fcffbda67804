using Autodesk.Catalyst.Components.Framework.Events;

namespace Autodesk.Catalyst.Freeway.UI.Commands.PlugIn
{
    partial class PlugIn
    {
        /// <summary>
        /// Paired with the activated handler in OnActivate/OnDeactivate. The pages stay on the
        /// ribbon once added (mRibbonPagesLoaded is never cleared), so a deactivated document
        /// leaves nothing to undo.
        /// </summary>
        private void DocumentEvents_OnDocumentEventDeactivated(DocumentEventContext context)
        {
        }
    }
}
