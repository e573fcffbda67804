using System;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FreewayFramework
{
    /// <summary>
    /// A request that changes a component of a document and may hand the document's model data to a
    /// translator (the FT model hooks). Written from its callers (038's translator requests): no part
    /// holds it.
    /// </summary>
    public class FIModificationRequest : BasicRequestWithComponent
    {
        /// <summary>
        /// False for requests that stay off the undo stack (the translators, to save memory).
        /// </summary>
        protected System.Boolean mbUndoable;

        public FIModificationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, System.Boolean bUndoable)
            : base(gcDocument, gcComponent)
        {
            mbUndoable = bUndoable;
        }

        #region IFTModel Virtual Functions
        /// <summary>
        /// Prepares the model data a translator writes out. A modification request reads the document
        /// itself and has nothing to prepare; requests that hand data to a translator override it.
        /// </summary>
        protected virtual System.Boolean PopulateFTDataFromFreewayData()
        {
            return true;
        }
        #endregion

        protected virtual void Dispose(System.Boolean p)
        {
        }

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
