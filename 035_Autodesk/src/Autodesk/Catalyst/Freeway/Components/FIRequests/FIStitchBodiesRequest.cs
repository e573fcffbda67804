/*
 * Collects the inputs for a multi-body request that stitches bodies. The tolerance comes with the
 * constructor, while the ids of the bodies to stitch, the result body id and the solid-body flag
 * are each stored through their own setter.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    #region Using Directives

    using System.Collections.Generic;

    using Autodesk.Catalyst.Components.Storage;
    using Autodesk.Catalyst.Components.Core;
    using Autodesk.Catalyst.Components.Core.Utility;

    using Autodesk.Catalyst.Freeway.PlugIns;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.Components.FIModeling;
    using Autodesk.Catalyst.Freeway.Components.FITag;
    using Autodesk.Catalyst.Freeway.Components.FIUtility;

    #endregion

    public class FIStitchBodiesRequest : FIMultiBodyModificationRequest {
        private List<TagIdType> mToStitchBodyIds;

        private double mTolerance;

        private TagIdType mStitchResultBodyId;

        private bool mHasSolidBody;

        /// <summary>
        /// The tolerance is fixed for the object's lifetime; no member changes it after
        /// construction.
        /// </summary>
        public FIStitchBodiesRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview, double tolerance) : base(gcDocument, gcComponent, bForPreview) {
            this.mTolerance = tolerance;
        }

        /// <summary>
        /// Stores the caller's list by reference, so edits made to it afterwards are visible to
        /// this request.
        /// </summary>
        public void SetBodiesToStitch(List<TagIdType> bodyIds) {
            this.mToStitchBodyIds = bodyIds;
        }

        public void SetStitchResultBodyId(TagIdType stitchResultBodyId) {
            this.mStitchResultBodyId = stitchResultBodyId;
        }

        public void SetHasSolidBody(bool hasSolidBody) {
            this.mHasSolidBody = hasSolidBody;
        }

        /// <summary>
        /// Overrides the base class hook and answers false for every stitch request, whatever its
        /// inputs.
        /// </summary>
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
