/*
 * Holds inputs and results for a multi-body request on one body. Callers set a body id, a list of
 * unrepaired face ids and a list of other body ids, and GetExtractedBodies hands back a copy of
 * that last list.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    #region Using Directives

    using System.Collections.Generic;

    using Autodesk.Catalyst.Freeway.PlugIns;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.Components.FIModeling;
    using Autodesk.Catalyst.Freeway.Components.FITag;

    #endregion

    public class FIExtractBadSurfacesRequest : FIMultiBodyModificationRequest {
        private TagIdType mBodyId;

        private bool mAttemptRepair;

        private List<TagIdType> mUnrepairedFaceIds;

        private List<TagIdType> mOtherBodyIds;

        // Methods
        public FIExtractBadSurfacesRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview) : base(gcDocument, gcComponent, bForPreview) {
        }

        public void SetBodyId(TagIdType value) {
            this.mBodyId = value;
        }

        /// <summary>
        /// Keeps the caller's list itself, not a copy, so later changes to that list are seen here.
        /// </summary>
        public void SetUnrepairedFaces(List<TagIdType> bodyIds) {
            this.mUnrepairedFaceIds = bodyIds;
        }

        public void SetEmptyBodies(List<TagIdType> bodyIds) {
            this.mOtherBodyIds = bodyIds;
        }

        /// <summary>
        /// Copies mOtherBodyIds item by item in order; for example, three stored ids give a new
        /// three-item list that the caller may change without touching the stored one.
        /// SetEmptyBodies must first have stored a non-null list, or the Count access throws
        /// NullReferenceException.
        /// </summary>
        public List<TagIdType> GetExtractedBodies() {
            List<TagIdType> ids = new List<TagIdType>();
            for (int i = 0; i < this.mOtherBodyIds.Count; i++) {
                ids.Add(this.mOtherBodyIds[i]);
            }
            return ids;
        }

        public override bool DoSeparateLumpsInSurfaceBodies() {
            return false;
        }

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
