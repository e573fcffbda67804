/*
 * Bundles a body tag id and a target body tag id into a multi-body modification request. The
 * document, component and preview flag go to the base constructor, and disposal is passed on to
 * the base class.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    #region Using Directives


    using Autodesk.Catalyst.Components.Storage;
    using Autodesk.Catalyst.Components.Core;
    using Autodesk.Catalyst.Components.Core.Utility;

    using Autodesk.Catalyst.Freeway.PlugIns;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.Components.FIModeling;
    using Autodesk.Catalyst.Freeway.Components.FITag;

    #endregion

    public class FIAddSolidBodyRequest : FIMultiBodyModificationRequest {
        private TagIdType mBodyId;

        private TagIdType mTargetBodyId;

        /// <summary>
        /// Both ids are stored exactly as given, after the base constructor has run.
        /// </summary>
        public FIAddSolidBodyRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, TagIdType bodyId, TagIdType targetBodyId, bool bForPreview) : base(gcDocument, gcComponent, bForPreview) {
            this.mBodyId = bodyId;
            this.mTargetBodyId = targetBodyId;
        }

        /// <summary>
        /// The try/finally makes base.Dispose(true) run even if cleanup placed in the try block
        /// throws.
        /// </summary>
        protected override void Dispose(bool b) {
            if (b) {
                try {
                    
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
