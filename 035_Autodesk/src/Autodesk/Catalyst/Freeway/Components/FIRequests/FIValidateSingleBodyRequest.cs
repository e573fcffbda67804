/*
 * Carries the settings and results of a single-body validation request. The body id and repair
 * flag are read and written through properties, and the tolerance and checking level are fixed by
 * the constructor. The face-id lists and the fixed count are exposed through getters only.
 */
namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    #region Using Directives

    using System.Collections.Generic;

    using Autodesk.Catalyst.Components.Core.Performance;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.Components.FITag;
    using Autodesk.Catalyst.Freeway.Components.FIModeling;

    #endregion

    public class FIValidateSingleBodyRequest : FIMultiBodyModificationRequest {
        private TagIdType mBodyId;

        private bool mAttemptRepair;

        private List<TagIdType> mUnrepairedFaceIds;

        private List<TagIdType> mIntersectingFaceIds;

        private double mTolerance;

        private int mFixedCount;

        private int mCheckingLevel;

        // Methods
        public FIValidateSingleBodyRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview, double tolerance, int checkingLevel) : base(gcDocument, gcComponent, bForPreview) {
            // Both lists are created here, so UnrepairedFaceIds and IntersectingFaceIds never
            // return null, and the fixed count starts at zero.
            this.mUnrepairedFaceIds = new List<TagIdType>();
            this.mIntersectingFaceIds = new List<TagIdType>();
            this.mTolerance = tolerance;
            this.mFixedCount = 0;
            this.mCheckingLevel = checkingLevel;
        }

        // Properties
        public TagIdType BodyId {
            get {
                return this.mBodyId;
            }

            set {
                this.mBodyId = value;
            }
        }

        public bool AttemptRepair {
            get {
                return this.mAttemptRepair;
            }

            set {
                this.mAttemptRepair = value;
            }
        }

        /// <summary>
        /// Returns the stored list itself rather than a copy, so callers can add or clear entries
        /// and the request sees the change.
        /// </summary>
        public List<TagIdType> UnrepairedFaceIds {
            get {
                return this.mUnrepairedFaceIds;
            }
        }

        public List<TagIdType> IntersectingFaceIds {
            get {
                return this.mIntersectingFaceIds;
            }
        }

        public int FixedCount {
            get {
                return this.mFixedCount;
            }
        }

        // Methods
        public override void PostExecute(ref FreewayStatus status) {
        }

        /// <summary>
        /// The try/finally makes base.Dispose(true) run even if anything in the try block throws;
        /// the finalizer path skips it and passes false instead.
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
