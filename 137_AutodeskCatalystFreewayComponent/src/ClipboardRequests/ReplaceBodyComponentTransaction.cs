/*
 * Undo and redo for moving a body between components. Undo moves the body back into the seed
 * component, restores the old solid handle and applies the inverse of the feature ID map. Redo
 * moves the body into the target again, puts back the new handle and applies the forward map.
 * MoveBody is called here without feature lists or an ID map; feature IDs are changed only by the
 * explicit UpdateFeatureID calls.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;


namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    class ReplaceBodyComponentTransaction : FreewayTransaction
    {
        private FreewayComponent mTargetComponent;
        private FreewayComponent mSeedComponent;
        private FreewayDocument mPastedDocument;
        private FreewayBody mFwBody;
        private ulong mOldSolidHandle;
        private ulong mNewSolidHandle;
        /// <summary>
        /// Old-to-new feature ID map from the original move; it may be empty.
        /// </summary>
        private Dictionary<int, int> mOldVsNewFeatureIds;
        /// <summary>
        /// Inverse of mOldVsNewFeatureIds, built on the first Undo and reused on later ones.
        /// </summary>
        private Dictionary<int, int> mNewVsOldFeatureIds;


        public ReplaceBodyComponentTransaction(FreewayDocument pastedDoc,
                                               FreewayComponent target,
                                               FreewayComponent seedComponent,
                                               FreewayBody fwBody,
                                               List<FreewayFeature> features,
                                               ulong oldSolidHandle,
                                               ulong newSolidHandle,
                                               Dictionary<int, int> oldVsNewFeatureIds)
            : base(pastedDoc, false)
        {
            mTargetComponent   = target;
            mPastedDocument    = pastedDoc;
            mSeedComponent     = seedComponent;
            mFwBody            = fwBody;
            mOldSolidHandle    = oldSolidHandle;
            mNewSolidHandle    = newSolidHandle;
            mOldVsNewFeatureIds = oldVsNewFeatureIds;

        }

        public override void Undo()
        {
            bool isChildConstraint;
            // The body goes back inside the seed component, and the handle restored next is the
            // one recorded before the append.
            mPastedDocument.MoveBody(mSeedComponent, mFwBody, BrowserUtil.DropPointPosition.dpInside, null, out isChildConstraint, null, null);
            FreewayProviderInformationForBody fwProviderInfo = mFwBody.ProviderInformation as FreewayProviderInformationForBody;
            
            fwProviderInfo.SolidHandle = mOldSolidHandle;

            // Inverted only from a non-empty forward map: {5→12, 7→13} becomes {12→5, 13→7}. Two
            // old IDs sharing one new ID would make Add throw, because dictionary keys must be
            // unique.
            if (mNewVsOldFeatureIds == null && mOldVsNewFeatureIds != null && mOldVsNewFeatureIds.Count > 0)
            {
                mNewVsOldFeatureIds = new Dictionary<int, int>(mOldVsNewFeatureIds.Count);

                foreach (int featureId in mOldVsNewFeatureIds.Keys)
                {
                    mNewVsOldFeatureIds.Add(mOldVsNewFeatureIds[featureId], featureId);
                }
            }

            if (mNewVsOldFeatureIds != null && mNewVsOldFeatureIds.Count > 0)
                FIModeling.FIModelingUtil.UpdateFeatureID(fwProviderInfo.mBodyID, mNewVsOldFeatureIds);
        }

        public override void Redo()
        {
            bool isChildConstraint;
            mPastedDocument.MoveBody(mTargetComponent, mFwBody, BrowserUtil.DropPointPosition.dpInside, null, out isChildConstraint, null, null);
            FreewayProviderInformationForBody fwProviderInfo = mFwBody.ProviderInformation as FreewayProviderInformationForBody;
            // Redo applies the forward map directly, the same map Execute applied after the
            // original move.
            fwProviderInfo.SolidHandle = mNewSolidHandle;
            FIModeling.FIModelingUtil.UpdateFeatureID(fwProviderInfo.mBodyID, mOldVsNewFeatureIds);
        }


        /// <summary>
        /// Fixed at 100, the same size the copy transaction reports.
        /// </summary>
        public override uint Size
        {
            get { return 100U; }
        }
    }
}
