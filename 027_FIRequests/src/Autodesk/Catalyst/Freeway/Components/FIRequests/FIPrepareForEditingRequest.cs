/*
 * Handles the preparation step for editing an existing feature. It keeps the feature being edited,
 * captures the history stream's delta state before and after the operation, and turns that span
 * into a transaction. PreExecute must run before PostExecute, because PostExecute reads the
 * history stream and the before state that PreExecute stores. Tagging and UI updates happen only
 * when the request is editable, which starts out false.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.U_FEATURE;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIExternalDatabaseInfo;
using Autodesk.Catalyst.Freeway.Components.UCTaggingInterface;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public partial class FIPrepareForEditingRequest : FIMultiBodyModificationRequest
    {
        private FreewayFeature mgcEditingFeature;
        private unsafe UCFeatureTagManager* m_TagMgr;
        private bool mbEditable;

        public unsafe FIPrepareForEditingRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, FreewayFeature gcEditingFeature) : base(gcDocument, gcComponent, false)
        {
            try
            {
                mgcEditingFeature = gcEditingFeature;
                m_TagMgr = null;
                mbEditable = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public override unsafe void PreExecute()
        {
            HISTORY_STREAM* pHistoryStream;
            // The stream is stored so that PostExecute reads the after state from the same
            // history.
            pHistoryStream = (HISTORY_STREAM*)GetFreewayDocument().ExternalDatabaseInfo.GetHistoryStream();
            HISTORYSTREAM = pHistoryStream;

            // With managed history, the before state is taken only on the first operation, so
            // later operations of the same request share it. Otherwise each call takes a fresh
            // before state.
            if (mbSMIManagedHistory)
            {
                if (mbFirstOperation)
                {
                    DELTA_STATE_BEFORE = UPartUtils.GetDeltaState(pHistoryStream);
                    mbFirstOperation = false;
                }
            }
            else
            {
                DELTA_STATE_BEFORE = UPartUtils.GetDeltaState(pHistoryStream);
            }

            // Load the old reference value before the operation.
            foreach (FreewayRelationship relationship in GetFreewayComponent().Relationships)
            {
                relationship.RecordTrackingReferences();
            }

            FINameTagManager.BodyModifyRequestPreExecute();
        }

        public override unsafe void PostExecute(ref FreewayStatus status)
        {
            FINameTagManager gcMtMgr = null;
            // Body changes between the before and after states are tagged only for an editable
            // request. The using block disposes the tag manager once tagging ends.
            if (mbEditable == true)
            {
                DELTA_STATE_AFTER = UPartUtils.GetDeltaState((HISTORY_STREAM*)HISTORYSTREAM);

                using (gcMtMgr = new FINameTagManager())
                {
                    gcMtMgr.Initialize(GetFreewayDocument().FINameTagDatabase, DELTA_STATE_BEFORE, DELTA_STATE_AFTER);
                    gcMtMgr.TagBodyModifyRequest();
                }
            }

            // Build the ASM transaction
            DELTA_STATE_AFTER = UPartUtils.GetDeltaState((HISTORY_STREAM*)HISTORYSTREAM);
            // The after state is read again here, so the transaction is built from the latest
            // state whether or not tagging ran.
            CreateASMTransaction(DELTA_STATE_AFTER);
        }


        public override void UpdateUI(FreewayStatus status)
        {
            if (mbEditable == true)
            {
                base.UpdateUI(status);
            }
        }


        public bool IsEditable()
        {
            return mbEditable;
        }

        public FreewayFeature EditingFeature()
        {
            return mgcEditingFeature;
        }

        public unsafe UCFeatureTagManager* FeatureTagManager()
        {
            return m_TagMgr;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool bDisposing)
        {
            // Only an explicit dispose runs Cleanup; the finalizer path goes straight to the base.
            if (bDisposing == true)
            {
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
