/*
 * Moves a pasted body out of the component that owns it and into a target component, carrying
 * along the features that lie wholly on that body. Execute picks the body and selects features
 * with IsExclusiveFeatureOfCopiedBody. When any feature moves, it opens a feature transaction on
 * each of the two components and logs the counts around MoveBody, along with the features MoveBody
 * removed and added. It remaps feature IDs if MoveBody reports a child constraint. It then rehomes
 * the body's solid into the target's block through UpdateSolidHandleOfBodies. Last, it builds a
 * ReplaceBodyComponentTransaction from the two solid handles and the ID map.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FITransaction;


namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    public class ReplaceBodyComponentRequest : Request
    {
        /// <summary>
        /// Component the body is moved into.
        /// </summary>
        private FreewayComponent mTargetComponent;
        /// <summary>
        /// Component whose Features are scanned for features to move; Execute gets the body's own
        /// owner separately, from fwBody.Owner.
        /// </summary>
        private FreewayComponent mSeedComponent;
        private FreewayDocument mPastedDocument;
        /// <summary>
        /// Optional body set through SetRestructBody; when it is null, Execute falls back to the
        /// first clipboard seed object.
        /// </summary>
        private FreewayBody mRestructBody;

        public ReplaceBodyComponentRequest(FreewayDocument pastedDoc,
                                           FreewayComponent target,
                                           FreewayComponent seedComponent)
            : base(false)
        {
            mTargetComponent = target;
            mPastedDocument = pastedDoc;
            mSeedComponent = seedComponent;
        }

        private Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard.FreewayClipboard FreewayClipboard
        {
            get
            {
                return mPastedDocument.Application.Clipboard as Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard.FreewayClipboard;
            }
        }

        public void SetRestructBody(FreewayBody fwyBdy)
        {
            mRestructBody = fwyBdy;
        }

        public override void Execute(ref FreewayStatus status)
        {
            FreewayBody fwBody = mRestructBody;
            if (fwBody == null)
            {
                fwBody = (FreewayClipboard.SeedObjects[0]).Object as FreewayBody;
            }

            ComponentDefinition seedDef = fwBody.Owner as ComponentDefinition;
            
            // The owning component from here is used for the removal-side feature transaction and
            // its counts, while mSeedComponent is only scanned for features.
            FreewayComponent seedComponent = seedDef as FreewayComponent;

            List<FreewayFeature> moveFeatures = new List<FreewayFeature>();

            int nFeatureTagFound = 0;

            foreach (FreewayFeature curFeature in mSeedComponent.Features)
            {
                // The counter is reset for each feature. The "> 0" test leaves out features with
                // no face tags, which IsExclusiveFeatureOfCopiedBody reports as exclusive with a
                // count of zero.
                nFeatureTagFound = 0;
                if (IsExclusiveFeatureOfCopiedBody(curFeature, fwBody, ref nFeatureTagFound) && nFeatureTagFound > 0)
                {
                    moveFeatures.Add(curFeature);
                }
            }

            FIFreewayFeatureTransaction FreewayFeatureTransactionTarget = null;
            // Feature transactions are opened only when at least one feature moves, and counts are
            // taken before MoveBody changes them. This one follows the body's owning component and
            // records removals.
            if (moveFeatures.Count > 0)
            {
                FreewayFeatureTransactionTarget = new FIFreewayFeatureTransaction(mPastedDocument, seedComponent, false);
                FreewayFeatureTransactionTarget.SetFeatureCountBefore(seedComponent.FeatureCount);
            }

            FIFreewayFeatureTransaction FreewayFeatureTransactionSource = null;
            if (moveFeatures.Count > 0)
            {
                // This one follows mTargetComponent, which receives the body, and records the
                // features MoveBody reports as added.
                FreewayFeatureTransactionSource = new FIFreewayFeatureTransaction(mPastedDocument, mTargetComponent, false);
                FreewayFeatureTransactionSource.SetFeatureCountBefore(mTargetComponent.FeatureCount);
            }

            bool isChildConstraint;
            Dictionary<int, int> oldVsNewFeatureIds = new Dictionary<int, int>();
            List<FreewayFeature> addedFeatures = new List<FreewayFeature>();

            // MoveBody fills oldVsNewFeatureIds and addedFeatures, and reports through
            // isChildConstraint whether feature IDs on the body need rewriting.
            mPastedDocument.MoveBody(mTargetComponent, fwBody, BrowserUtil.DropPointPosition.dpInside, moveFeatures, out isChildConstraint, oldVsNewFeatureIds, addedFeatures);

            if (FreewayFeatureTransactionTarget != null)
            {
                foreach (FreewayFeature curFeature in moveFeatures)
                {
                    FreewayFeatureTransactionTarget.SetFeatureRemoved(curFeature);
                }

                FreewayFeatureTransactionTarget.SetFeatureCountAfter(seedComponent.FeatureCount);
            }

            if (FreewayFeatureTransactionSource != null)
            {
                foreach (FreewayFeature curFeature in addedFeatures)
                {
                    FreewayFeatureTransactionSource.SetFeatureAdded(curFeature);
                }

                FreewayFeatureTransactionSource.SetFeatureCountAfter(mTargetComponent.FeatureCount);
            }

            if (isChildConstraint)
            {
                FreewayProviderInformationForBody fwProviderInfo = fwBody.ProviderInformation as FreewayProviderInformationForBody;
                // The same old-to-new map is handed to the transaction, whose Undo applies it
                // inverted and whose Redo applies it again.
                FIModeling.FIModelingUtil.UpdateFeatureID(fwProviderInfo.mBodyID, oldVsNewFeatureIds);
            }

            // Both handles start at zero and are set by UpdateSolidHandleOfBodies; they stay zero
            // if the body is null.
            ulong oldSolidHandle = 0;
            ulong newSolidHandle = 0;

            UpdateSolidHandleOfBodies(fwBody, mTargetComponent, mPastedDocument, ref oldSolidHandle, ref newSolidHandle);

            // The stored handles and ID map let Undo and Redo move the body between the components
            // without repeating the drawing append.
            ReplaceBodyComponentTransaction replaceBodyTransaction = new ReplaceBodyComponentTransaction(mPastedDocument, mTargetComponent, mSeedComponent, fwBody, moveFeatures, oldSolidHandle, newSolidHandle, oldVsNewFeatureIds);
        }

        /// <summary>
        /// Appends the body's solid to the component's block, points the body at the new handle and
        /// deletes the solid under the old one, all between enabling and disabling undo recording.
        /// </summary>
        internal static void UpdateSolidHandleOfBodies(FreewayBody fwBody, 
                                                       FreewayComponent component, 
                                                       FreewayDocument pastedDocument, 
                                                       ref ulong oldSolidHandle,
                                                       ref ulong newSolidHandle)
        {
            Autodesk.Catalyst.Freeway.Components.FIDwgUtility.FIDwgUtil.EnableUndoRecording();
            
            if (fwBody != null)
            {
                FreewayProviderInformationForBody fwProviderInfo = fwBody.ProviderInformation as FreewayProviderInformationForBody;

                // The old handle goes out through the ref before it is replaced, so the caller can
                // hand it on for restoring later.
                oldSolidHandle = fwProviderInfo.SolidHandle;

                // newSolidHandle receives the handle of the solid appended to the component's
                // block; the body's surface-body status is passed along with it.
                Autodesk.Catalyst.Freeway.Components.FIDwg.FIRealDwg.AppendBodyToBlock(fwProviderInfo.mBodyID,
                                                                                       component.BlockHandle,
                                                                                       ref newSolidHandle,
                                                                                       Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility.IsSurfaceBody(fwProviderInfo.mBodyID));

                fwProviderInfo.SolidHandle = newSolidHandle;
                
                // The old solid is deleted only after the body already points at the new handle.
                Autodesk.Catalyst.Freeway.Components.FIDwgUtility.FIDwgUtil.DeleteBody(oldSolidHandle);
            }

            // Created while undo recording is still on, whether or not a body was given.
            FIRealDWGTransaction RealDWGTransaction = new FIRealDWGTransaction(pastedDocument, false);

            Autodesk.Catalyst.Freeway.Components.FIDwgUtility.FIDwgUtil.DisableUndoRecording();
        }

        /// <summary>
        /// Returns true only if every tag in feature.Faces matches a face or an edge of fwBody,
        /// counting the matches. For tags [a, b] where a is a face and b is an edge, the result is
        /// true with a count of 2. If b matched neither, it would return false at once with a count
        /// of 1. A feature with no tags returns true with a count of 0.
        /// </summary>
        public static bool IsExclusiveFeatureOfCopiedBody(FreewayFeature feature, FreewayBody fwBody, ref int nBodyEntitiesInFeature)
        {
            // Check if this feature is created on this body's face or not.
            nBodyEntitiesInFeature = 0;

            foreach (Autodesk.Catalyst.Freeway.Components.FITag.TagIdType tagId in feature.Faces)
            {
                // Faces are tried before edges, so each tag adds at most one to the count.
                if (fwBody.GetFaceFromTag(tagId) != null)
                {
                    nBodyEntitiesInFeature++;
                }
                else if (fwBody.GetEdgeFromTag(tagId) != null)
                {
                    nBodyEntitiesInFeature++;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }
}
