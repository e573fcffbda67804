/*
 * Runs the interactive part of a replace-face command: the user picks source faces on one body,
 * then target faces, work planes or surface bodies, and each validated preview or commit hands
 * these to an FIReplaceFaceRequest. Every selection and toggle event reaches
 * CommandStateEventSink, which routes it to filter-query, selection and unselection helpers that
 * keep the cached source and target fields in step with the two selection sets. Source faces are
 * kept as FaceChain entries, one per seed face, and when the tangent toggle is on each chain also
 * holds the seed's tangent faces, which are pushed into the source selection set. While the
 * interactor edits that set itself, mbSelfSelecting is raised so the events it causes are ignored.
 * ExecuteRequest flattens the chains and passes them, with the cached target data, to the document
 * as a change request.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.CommandFramework;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Freeway.PlugIns.Objects.HistoryBase;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.UI.BodyModificationCommands;

using Autodesk.Catalyst.Components.Body.Objects.Topology;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.CommandFramework.HUDControls;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;

using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FIRequests;

using Autodesk.Catalyst.Freeway.UI.CommandFramework;
using Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties;
using Autodesk.Catalyst.Components.Framework.Events;

using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.UI.SurfaceCommands {
    /// <summary>
    /// Command-state interactor that also feeds a context page; the three string constants below
    /// are the UniqueIdentifier values that CreateCommandStates assigns and that every
    /// GetCommandState lookup and event dispatch in this class compares against.
    /// </summary>
    internal class ReplaceFaceCmdInteractor : FreewayHUDCmdInteractor, IContextPageDisplayer {
        #region members
        /// <summary>
        /// Identifier of the source face selection state; events whose sender carries it are routed
        /// to the source helpers.
        /// </summary>
        private const string IDS_REPLACEFACE_SOURCE_STATE = "SourceFaces";
        private const string IDS_REPLACEFACE_TARGET_STATE = "TargetFaces";
        private const string IDS_REPLACEFACE_TOGGLE_STATE = "TangentPropagation";
        /// <summary>
        /// The track of <see cref="FaceChain"/>s, which are sets of FaceIds that are tangently propagated with respect
        /// to a given seedface, but are part of different chains since they are wholly contained within this
        /// group of FaceChains - and a facechain contains only one seedface.
        /// </summary>
        List<FaceChain> mSourceFaceIds = new List<FaceChain>(5);

        /// <summary>
        /// Body, body id and occurrence path of the most recently added source face;
        /// ResolveSourceFilterQuery admits later source picks only when they match mSourceBodyId
        /// and mSourceOccPath.
        /// </summary>
        private Body mSourceBody = null;
        private TagIdType mSourceBodyId;
        private FreewayOccurrencePath mSourceOccPath;
        /// <summary>
        /// World point of the last pick in the source selection set; UpdateSelectionGlyphPosition
        /// places the target state's glyph there.
        /// </summary>
        private Point3d mPickPoint;

        /// <summary>
        /// Target data rebuilt from the whole target selection set by ExtractSelectedTargetsInfo;
        /// faces, work planes and a surface body can coexist, and any one of them is enough for
        /// ValidateInputsForRequest.
        /// </summary>
        private List<TagIdType> mTargetFaceIds = new List<TagIdType>(5);
        private List<WorkPlane> mTargetWorkplanes = new List<WorkPlane>(5);
        private Body mTargetBody = null;
        private TagIdType mTargetBodyId;
        private FreewayBody mTargetSurfaceBody;
        /// <summary>
        /// Occurrence path of the last target item; once the target set is non-empty,
        /// ResolveTargetFilterQuery admits only picks on this same path.
        /// </summary>
        private FreewayOccurrencePath mTargetOccPath;
        /// <summary>
        /// Mirrors the tangent toggle; decides whether newly picked source faces get tangent chains
        /// and whether unselecting a face also removes its chain's other faces.
        /// </summary>
        private bool mSourceTangentPropogated;


        /// <summary>
        /// Created on the first ExecuteRequest call and reused afterwards, with its parameters
        /// reset each time.
        /// </summary>
        FIReplaceFaceRequest mRequest = null;

        /// <summary>
        /// Component handed to the request when it is created; set from the last target item
        /// processed by ExtractSelectedTargetsInfo.
        /// </summary>
        FreewayComponent mActiveComponent = null;
        /// <summary>
        /// Raised around every selection-set change made by this class so CommandStateEventSink
        /// skips the events those changes raise, which would otherwise re-enter the selection
        /// handlers.
        /// </summary>
        bool mbSelfSelecting = false;

        /// <summary>
        /// True from a PRE_TOGGLE event until the matching TOGGLE_ON or TOGGLE_OFF, making
        /// ValidateInputsForRequest return false for the preview that PRE_TOGGLE requests.
        /// </summary>
        bool mRollBackPreview = false;
        #endregion

        #region helpers
        /// <summary>
        /// Linear scan over every face of every chain, not just the seeds, so a face pulled in by
        /// tangent propagation also counts as selected.
        /// </summary>
        private static bool IsFaceAlreadySelected(TagIdType inputFaceTag, List<FaceChain> faceChains) {
            TagIdTypeComparer lTagIdComparer = new TagIdTypeComparer();
            foreach (FaceChain chain in faceChains) {
                foreach (var fi in chain.mAllChainedFaces) {
                    if (lTagIdComparer.Equals(fi, inputFaceTag)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the chain for a given seedface
        /// </summary>
        /// <param name="seedFaceId">The givev seedface</param>
        /// <param name="propogateTangentially">Flag indicating whereather or not tangent propogation should be used</param>
        /// <returns>The chain</returns>
        private FaceChain BuildIndividualChain(PathedObject pObj, TagIdType seedFaceId, bool propogateTangentially) {
            // Without propagation the chain holds only the seed; with it, GetTangentFaces fills
            // the list first and the seed is appended last, so for two tangent neighbours T1 and
            // T2 the list reads T1, T2, seed.
            List<TagIdType> faces = new List<TagIdType>();
            if (propogateTangentially) {
                FIBodyUtility.GetTangentFaces(seedFaceId, ref faces, true);
            }
            faces.Add(seedFaceId);
            return new FaceChain(seedFaceId, faces, pObj);
        }

        /// <summary>
        /// Convenience method that adds the tangential faces of the input facechains to the selection set
        /// </summary>
        /// <param name="faceChains"></param>
        /// <param name="ignoreSeedFace"></param>
        private void AddChainedFacesToSelectionSet(List<FaceChain> faceChains, bool ignoreSeedFace) {
            // Adds a selection-set entry for every face in every chain; ignoreSeedFace is true
            // after a user pick because the seed is already in the set, and false after the set
            // has been cleared.
            TagIdType seedFaceId;
            TagIdTypeComparer lTagIdComparer = new TagIdTypeComparer();

            for (int i = 0; i < faceChains.Count; ++i) {
                FaceChain fChain = faceChains[i];
                seedFaceId = fChain.mSeedFace;

                for (int j = 0; j < fChain.mAllChainedFaces.Count; j++) {
                    if (ignoreSeedFace && lTagIdComparer.Equals(seedFaceId, fChain.mAllChainedFaces[j])) {
                        //the seed face is already selected
                        continue;
                    }

                    // Each chained face is turned into a selectable path by copying the seed's
                    // path, popping its last element (the seed face) and pushing the chained face,
                    // so the new path shares the seed's occurrence context.
                    Face leafFace = (Document as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument).GetEntityFromTag(fChain.mAllChainedFaces[j]) as Face;
                    PathedObject lTemplObj = new PathedObject(fChain.mSeedFacePathedObject);
                    lTemplObj.Pop();
                    lTemplObj.Push(leafFace);

                    //don't trigger another event ... avoid recursion
                    mbSelfSelecting = true;
                    SelectionSet sourceSelSet = null;
                    sourceSelSet = (GetCommandState(IDS_REPLACEFACE_SOURCE_STATE) as SelectionCommandState).GetSelectionSet();
                    // The add is bracketed by mbSelfSelecting so the resulting selection event is
                    // dropped in CommandStateEventSink instead of being handled as a new user
                    // pick.
                    sourceSelSet.Add(lTemplObj);
                    mbSelfSelecting = false;
                }
            }
        }


        /// <summary>
        /// Firstly, this should only be called if tangent propogation ON flag is set. This is done to deselect
        /// propogated faces if the input face is deselected.
        /// Second, this is done to avoid an infinite recursive callback to the receipient of this event i.e. CommandStateEvent()
        /// </summary>
        /// <param name="faceId"></param>
        /// <param name="sourceSelSet"></param>
        private void ManuallyUnselectInputFaceFromSet(TagIdType faceId, SelectionSet sourceSelSet) {
            // Finds the first selection-set entry whose face id matches faceId through its
            // FreewayFace provider information, and removes it; if no entry matches, the set is
            // left as it is.
            PathedObject objectFace = null;
            foreach (PathedObject pObj in sourceSelSet) {
                FreewayFace face = pObj.Object as FreewayFace;
                FreewayProviderInformationForFace provider = face.ProviderInformation as FreewayProviderInformationForFace;
                TagIdType currentFaceId = provider.mFaceID;
	            TagIdTypeComparer lTagIdComparer = new TagIdTypeComparer();

                if ( lTagIdComparer.Equals(faceId, currentFaceId) ) {
                    objectFace = pObj;
                    break;
                }
            }

            // Removal happens after the loop ends, so the set is not changed while it is being
            // enumerated.
            if (objectFace != null) {
                //don't trigger another event ... avoid recursion
                mbSelfSelecting = true;
                sourceSelSet.Remove(objectFace);
                mbSelfSelecting = false;
            }
        }

        /// <summary>
        /// Call to propogate all the faces on their chain
        /// </summary>
        private void PropogateAllChains() {
            // Rebuilds every chain with tangent faces, skipping a chain whose seed already lies in
            // a chain rebuilt earlier; for seeds A and B where B is tangent to A, A's new chain
            // already holds B, so B's chain is dropped and the two merge.
            List<FaceChain> tempstoredFaceChains = new List<FaceChain>();

            foreach (FaceChain chain in mSourceFaceIds) {
                if (IsFaceAlreadySelected(chain.mSeedFace, tempstoredFaceChains)) {
                    continue;
                }
                List<TagIdType> propogatedfaces = new List<TagIdType>();
                FIBodyUtility.GetTangentFaces(chain.mSeedFace, ref propogatedfaces, true);
                propogatedfaces.Add(chain.mSeedFace);
                FaceChain newChain = new FaceChain(chain.mSeedFace, propogatedfaces, chain.mSeedFacePathedObject);

                tempstoredFaceChains.Add(newChain);
            }
            // The old chain list is replaced wholesale, so chains dropped here do not come back
            // when the toggle is switched off again.
            mSourceFaceIds = tempstoredFaceChains;

            //clear the entire selection set and re-add all the nonoverlapping propogated faces
            mbSelfSelecting = true;
            (GetCommandState(IDS_REPLACEFACE_SOURCE_STATE) as SelectionCommandState).GetSelectionSet().Clear();
            mbSelfSelecting = false;
            // The set was cleared just above, so seeds must be re-added too, hence ignoreSeedFace
            // is false.
            AddChainedFacesToSelectionSet(mSourceFaceIds, false);

        }

        /// <summary>
        /// Revert to the list of seedfaces and reset the displays of those faces
        /// </summary>
        private void UnPropogateAllChains() {
            //clear the entire chain list and all the seedfaces present 
            mbSelfSelecting = true;
            (GetCommandState(IDS_REPLACEFACE_SOURCE_STATE) as SelectionCommandState).GetSelectionSet().Clear();
            mbSelfSelecting = false;

            // Chains are edited in place, so each one keeps its seed and its seed path.
            foreach (FaceChain chain in mSourceFaceIds) {
                chain.mAllChainedFaces.Clear();
                chain.mAllChainedFaces.Add(chain.mSeedFace);
            }


            // Every add is guarded by mbSelfSelecting so none of these re-selections is processed
            // as a user pick.
            for (int i = 0; i < mSourceFaceIds.Count; ++i) {
                FaceChain fChain = mSourceFaceIds[i];
                Face leafFace = (Document as Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument).GetEntityFromTag(fChain.mSeedFace) as Face;
                PathedObject lTemplObj = new PathedObject(fChain.mSeedFacePathedObject);
                lTemplObj.Pop();
                lTemplObj.Push(leafFace);
                SelectionSet sourceSelSet = null;

                sourceSelSet = (GetCommandState(IDS_REPLACEFACE_SOURCE_STATE) as SelectionCommandState).GetSelectionSet();

                //don't trigger another event ... avoid recursion
                mbSelfSelecting = true;
                sourceSelSet.Add(lTemplObj);
                mbSelfSelecting = false;
            }
        }

        /// <summary>
        /// Clear out all the data for all candidate
        /// </summary>
        private void ResetInteractorData() {

            //source entity
            mSourceFaceIds.Clear();
            // Drops all cached source and target data; mPickPoint, mRequest,
            // mSourceTangentPropogated and mRollBackPreview are not touched here.
            mSourceBody = null;
            mSourceBodyId = null;
            mSourceOccPath = null;

            //target entity
            mTargetFaceIds.Clear();
            mTargetBody = null;
            mTargetBodyId = null;
            mTargetWorkplanes.Clear();
            mTargetSurfaceBody = null;
            mTargetOccPath = null;

            mActiveComponent = null;
        }

        /// <summary>
        /// Only an event from the source state re-syncs the toggle's checked state with
        /// mSourceTangentPropogated and refreshes the context page controls.
        /// </summary>
        private void UpdateToggleOptions(FreewayCommandState freewayCmdState) {
            if (freewayCmdState.UniqueIdentifier == IDS_REPLACEFACE_SOURCE_STATE) {
                (GetCommandState(IDS_REPLACEFACE_TOGGLE_STATE) as ToggleOptionCommandState).Checked = mSourceTangentPropogated;
                UpdateContextPageControls();
            }
        }

        /// <summary>
        /// Look up to see if the input faceId exists on any of the chains and return the index of that chain if FOUND, 
        /// and -1 if not FOUND
        /// </summary>
        /// <param name="inputFaceId"></param>
        /// <param name="faceChains"></param>
        /// <returns></returns>

        private int FindFaceInFaceChains(TagIdType inputFaceId, List<FaceChain> faceChains) {

            // Returns the index of the first chain that holds the face anywhere in its list, or -1
            // when no chain does; chain order is the order of mSourceFaceIds.
            int lChainIndex = -1;
            TagIdTypeComparer lTagIdComparer = new TagIdTypeComparer();
            for (int i = 0; i < faceChains.Count; ++i) {
                FaceChain lFaceChain = faceChains[i];

                foreach (TagIdType leafFaceId in lFaceChain.mAllChainedFaces) {
                    if (lTagIdComparer.Equals(leafFaceId, inputFaceId)) {
                        lChainIndex = i;
                        return lChainIndex;
                    }
                }
            }
            return lChainIndex;
        }


        private void HandleEntitySelectedEventData(SelectionSet selSet, FreewayCommandState freewayCmdState) {
            // A null state or an identifier other than the two selection states is ignored.
            if (freewayCmdState != null && freewayCmdState.UniqueIdentifier == IDS_REPLACEFACE_SOURCE_STATE) {
                ExtractSelectedSourceFacesInfo(selSet);
            }
            else if (freewayCmdState != null && freewayCmdState.UniqueIdentifier == IDS_REPLACEFACE_TARGET_STATE) {
                ExtractSelectedTargetsInfo(selSet);
            }
        }


        /// <summary>
        /// Handles an unselection in the source state while the set still has entries; if the face
        /// is in no chain nothing changes, otherwise its chain is dropped and, with propagation on,
        /// the chain's other faces are also removed from the set.
        /// </summary>
        private void HandleEntityUnSelectedEventData(PathedObject unselectedFace, SelectionSet selSet, FreewayCommandState freewayCmdState) {
            //if we are in source face state then handled tangent propogation also
            if (freewayCmdState.UniqueIdentifier == IDS_REPLACEFACE_SOURCE_STATE && selSet.Count > 0) {
                FreewayFace selectedFace = unselectedFace.Object as FreewayFace;
                if (selectedFace != null) {
                    FreewayProviderInformationForFace providerInfo = selectedFace.ProviderInformation as FreewayProviderInformationForFace;
                    TagIdType faceId = providerInfo.mFaceID;
                    int chainContainingInputFaceIndex = FindFaceInFaceChains(faceId, mSourceFaceIds);
                    // A face absent from every chain, such as one already dropped with its chain,
                    // leaves the data unchanged.
                    if (chainContainingInputFaceIndex < 0) return;

                    FaceChain chainContainingInputFace = mSourceFaceIds[chainContainingInputFaceIndex];
                    // Each remaining face is removed through ManuallyUnselectInputFaceFromSet,
                    // which guards the removal so no further unselection events are handled; the
                    // face the user unselected is skipped since it is already gone.
                    if (mSourceTangentPropogated) {
                        SelectionSet sourceSelSet = (GetCommandState(IDS_REPLACEFACE_SOURCE_STATE) as SelectionCommandState).GetSelectionSet();



                        TagIdTypeComparer lTagIdComparer;
                        foreach (TagIdType leafFaceId in chainContainingInputFace.mAllChainedFaces) {
                            lTagIdComparer = new TagIdTypeComparer();
                            if (lTagIdComparer.Equals(leafFaceId, faceId)) {
                                continue;
                            }
                            ManuallyUnselectInputFaceFromSet(leafFaceId, sourceSelSet);
                        }
                    }

                    // The whole chain goes, so re-picking any of its faces later builds a fresh
                    // chain with that face as seed.
                    mSourceFaceIds.RemoveAt(chainContainingInputFaceIndex);
                }

            }
        }

        /// <summary>
        /// Answers a pick query for the target state: the answer starts as refused and is allowed
        /// only for the cases below.
        /// </summary>
        private void ResolveTargetFilterQuery(SelectionCommandStateEventArgs selStateEventArgs, SelectionSet selSet) {

            SelectionEventQueryContext selEventQueryContext = selStateEventArgs.mSelectionEventContext as SelectionEventQueryContext;
            selEventQueryContext.IsPermitted = false;

            Selection selection = selStateEventArgs.mLastSelection;
            // A face is judged by the body found through its payload; the first target must lie on
            // a body that IsSolidBody rejects, and later targets must also share mTargetOccPath.
            if ( selection.PathedObject.Object is Face ) {
                Face faceObject = selection.PathedObject.Object as Face;
                FreewayProviderInformationForBody providerInfo = null;
                if( faceObject != null) {
                    if (faceObject.Payload != null) {
                        if (faceObject.Payload.Body != null) {
                            Body owningBody = faceObject.Payload.Body;
                            providerInfo = owningBody.ProviderInformation as FreewayProviderInformationForBody;
                        }
                    }
                }
                if (providerInfo != null) {
                    if (selSet.Count == 0) {
                        //if valid begin target then select only surface bodies
                        if (!FIBodyUtility.IsSolidBody(providerInfo.mBodyID)) {
                            selEventQueryContext.IsPermitted = true;
                        }
                    }
                    else {
                        //ok to select faces only from surface bodies within the same occurrence
                        FreewayOccurrencePath targetOccPath = new FreewayOccurrencePath(selection.PathedObject);
                        if (!FIBodyUtility.IsSolidBody(providerInfo.mBodyID) &&  targetOccPath == mTargetOccPath) {
                            selEventQueryContext.IsPermitted = true;
                        }
                    }
                }

            }
            else if ( selection.PathedObject.Object is Body) {
                // A picked body follows the same two rules as a face: a body IsSolidBody rejects,
                // and the current target occurrence path once a target exists.
                Body bodyObject = selection.PathedObject.Object as Body;
                FreewayProviderInformationForBody providerInfo = bodyObject.ProviderInformation as FreewayProviderInformationForBody;
                if (providerInfo != null) {
                    if (selSet.Count == 0) {
                        if (!FIBodyUtility.IsSolidBody(providerInfo.mBodyID)) {
                            selEventQueryContext.IsPermitted = true;
                        }
                    }
                    else {
                        FreewayOccurrencePath targetOccPath = new FreewayOccurrencePath(selection.PathedObject);
                        if (!FIBodyUtility.IsSolidBody(providerInfo.mBodyID) && targetOccPath == mTargetOccPath) {
                            selEventQueryContext.IsPermitted = true;
                        }
                    }
                }

            }
            else if ( selection.PathedObject.Object is WorkPlane ) {
                // Work planes skip the body test: the first one is always allowed, and later ones
                // must share the target occurrence path.
                if (selSet.Count == 0) {
                    selEventQueryContext.IsPermitted = true;
                }
                else {
                    FreewayOccurrencePath targetOccPath = new FreewayOccurrencePath(selection.PathedObject);
                    if ( targetOccPath == mTargetOccPath ) {
                        selEventQueryContext.IsPermitted = true;
                    }
                }
            }
        }

        /// <summary>
        /// Answers a pick query for the source state: only faces whose payload body has
        /// FreewayProviderInformationForBody can be allowed, and the answer starts as refused.
        /// </summary>
        private void ResolveSourceFilterQuery(SelectionCommandStateEventArgs selStateEventArgs, SelectionSet selSet) {
            SelectionEventQueryContext selEventQueryContext = selStateEventArgs.mSelectionEventContext as SelectionEventQueryContext;
            selEventQueryContext.IsPermitted = false;

            Selection selection = selStateEventArgs.mLastSelection;

            Face faceObject = selection.PathedObject.Object as Face;
            FreewayProviderInformationForBody providerInfo = null;
            if (faceObject != null) {
                if ( faceObject.Payload != null ) {
                    if ( faceObject.Payload.Body != null ) {
                        Body owningBody = faceObject.Payload.Body;
                        providerInfo = owningBody.ProviderInformation as FreewayProviderInformationForBody;
                    }
                }
            }

            if (providerInfo != null) {
                // The first source face must be on a body IsSolidBody accepts; that pick then
                // fixes mSourceBodyId and mSourceOccPath for the rest.
                if (selSet.Count == 0) {
                    //if valid begin source then select only solid bodies
                    if (FIBodyUtility.IsSolidBody(providerInfo.mBodyID)) {
                        selEventQueryContext.IsPermitted = true;
                    }
                }
                else {
                    //ok to select faces only from modified body
                    if ((mSourceBodyId != null) && (mSourceBodyId == providerInfo.mBodyID)) {
                        // Later picks must match the cached source body id and occurrence path, so
                        // all source faces come from one body in one occurrence; a null
                        // mSourceBodyId refuses them all.
                        FreewayOccurrencePath sourceOccPath = new FreewayOccurrencePath(selection.PathedObject);
                        if (sourceOccPath == mSourceOccPath) {
                            selEventQueryContext.IsPermitted = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cache the target surfaces, target faces and work planes info for later and modifies the interactor
        /// </summary>
        /// <param name="selSet"></param>
        private void ExtractSelectedTargetsInfo(SelectionSet selSet) {
            // Target data is cleared first and rebuilt from the full selection set, so an entry
            // missing from the set also disappears from the cache.
            mTargetFaceIds.Clear();
            mTargetBody = null;
            mTargetBodyId = null;
            mTargetWorkplanes.Clear();
            mTargetSurfaceBody = null;
            mTargetOccPath = null;

            FreewayCommandState freewayCmdState = GetCommandState(IDS_REPLACEFACE_TARGET_STATE);
            SelectionCommandState cmdState = freewayCmdState as SelectionCommandState;

            // The branches run in order Face, WorkPlane, FreewayBody; an object of another kind
            // adds no data but still sets mTargetOccPath.
            foreach (PathedObject pathedObj in selSet) {
                if (pathedObj.Object is Face) {
                    SelectedFaceInformation selFaceInfo = cmdState.GetSelectedEntityInfo(pathedObj) as SelectedFaceInformation;

                    //target faces are independent of tangent propogation faces
                    mTargetFaceIds.Add(selFaceInfo.mFaceId);
                    // Body, body id and active component are overwritten by each target face, so
                    // with faces on several bodies the last face in the set wins.
                    mTargetBody = selFaceInfo.mBody;
                    mTargetBodyId = selFaceInfo.mBodyId;
                    mActiveComponent = selFaceInfo.mComponent;
                }
                else if (pathedObj.Object is WorkPlane) {
                    WorkPlane wpObj = pathedObj.Object as WorkPlane;
                    mTargetWorkplanes.Add(wpObj);
                    mActiveComponent = wpObj.Component as FreewayComponent;
                }
                else if (pathedObj.Object is FreewayBody) {
                    mTargetSurfaceBody = pathedObj.Object as FreewayBody;
                    mActiveComponent = mTargetSurfaceBody.Owner as FreewayComponent;
                }
                // Set for every item, so the occurrence path comes from the last item in the set.
                mTargetOccPath = new FreewayOccurrencePath(pathedObj);
            }
        }

        /// <summary>
        /// Walks the whole source set, not just the new pick; faces already in a chain are skipped,
        /// so running again over the same set adds nothing and only new seeds get chains.
        /// </summary>
        private void ExtractSelectedSourceFacesInfo(SelectionSet selSet) {

            FreewayCommandState freewayCmdState = GetCommandState(IDS_REPLACEFACE_SOURCE_STATE);
            SelectionCommandState cmdState = freewayCmdState as SelectionCommandState;

            foreach (PathedObject pathedObj in selSet) {
                SelectedFaceInformation selFaceInfo = cmdState.GetSelectedEntityInfo(pathedObj) as SelectedFaceInformation;
                if (IsFaceAlreadySelected(selFaceInfo.mFaceId, mSourceFaceIds)) {
                    continue; // don't want to overlap any of the selections, by simply ignore any new suggested 
                }

                // The chain is built with the toggle state at the time of the pick, so faces
                // picked with the toggle off stay single-face chains until the toggle is switched
                // on.
                FaceChain newChain = BuildIndividualChain(pathedObj, selFaceInfo.mFaceId, mSourceTangentPropogated);

                mSourceFaceIds.Add(newChain);
                // Body, body id and occurrence path come from the last new seed; the source filter
                // keeps these the same for every seed.
                mSourceBody = selFaceInfo.mBody;
                mSourceBodyId = selFaceInfo.mBodyId;
                mSourceOccPath = new FreewayOccurrencePath(pathedObj);
            }

            FreewaySelectionSet fwsSelSet = selSet as FreewaySelectionSet;
            // The pick point is read from the last entry of the set, which this code takes as the
            // latest pick; it anchors the target glyph.
            PickItem pickItem = fwsSelSet.GetPickItem(fwsSelSet[fwsSelSet.Count - 1]);
            mPickPoint = pickItem.PointWorld;

            // Seeds are in the set already from the user's picks, so only their tangent faces are
            // added here.
            AddChainedFacesToSelectionSet(mSourceFaceIds, true);
        }


        /// <summary>
        /// Central router for selection events; every branch falls through to Document.Draw at the
        /// end so the view follows each change.
        /// </summary>
        private void HandleSelectionStateEvent(SelectionCommandStateEventArgs selStateEventArgs, FreewayCommandState freewayCmdState) {
            SelectionSet selSet = selStateEventArgs.mSelectionSet;
            SelectionCommandState sourceCmdState = GetCommandState(IDS_REPLACEFACE_SOURCE_STATE) as SelectionCommandState;
            SelectionCommandState targetCmdState = GetCommandState(IDS_REPLACEFACE_TARGET_STATE) as SelectionCommandState;
            SelectionSet sourceSelSet = sourceCmdState.GetSelectionSet();
            SelectionSet targetSelSet = targetCmdState.GetSelectionSet();
            // BEGIN and REPLACING_PREV re-sync the toggle, AMONG_OTHER only refreshes data and
            // glyph, and UNSELECTED and END clear cached data when the selection sets empty.
            switch (selStateEventArgs.mSelectionStateContext) {
                case SelectionCommandStateEventArgs.SelectionStateContext.SEL_STATE_CONTEXT_SELECTION_FILTER_QUERY:

                    if (freewayCmdState.UniqueIdentifier == IDS_REPLACEFACE_SOURCE_STATE) {
                        ResolveSourceFilterQuery(selStateEventArgs, selSet);
                    }
                    else if (freewayCmdState.UniqueIdentifier == IDS_REPLACEFACE_TARGET_STATE) {
                        ResolveTargetFilterQuery(selStateEventArgs, selSet);
                    }
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.SEL_STATE_CONTEXT_SELSTATE_BEGIN:

                    UpdateSelectionGlyphPosition();
                    UpdateToggleOptions(freewayCmdState);
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.SEL_STATE_CONTEXT_ENTITY_SELECTED_REPLACING_PREV_SELECTION:
                    HandleEntitySelectedEventData(selSet, freewayCmdState);
                    UpdateSelectionGlyphPosition();
                    UpdateToggleOptions(freewayCmdState);
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.SEL_STATE_CONTEXT_ENTITY_SELECTED_AMONG_OTHER_SELECTIONS:
                    HandleEntitySelectedEventData(selSet, freewayCmdState);
                    UpdateSelectionGlyphPosition();
                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.SEL_STATE_CONTEXT_ENTITY_UNSELECTED:
                    // A source or target side whose set is now empty has its cached fields cleared
                    // at once, independently of the other side.
                    if (sourceSelSet.Count == 0) {
                        mSourceFaceIds.Clear();
                        mSourceBody = null;
                        mSourceBodyId = null;
                        mSourceOccPath = null;
                    }

                    if (targetSelSet.Count == 0) {
                        mTargetFaceIds.Clear();
                        mTargetBody = null;
                        mTargetBodyId = null;
                        mTargetWorkplanes.Clear();
                        mTargetSurfaceBody = null;
                        mTargetOccPath = null;
                    }

                    // Both sets empty means a full reset, which also clears mActiveComponent;
                    // otherwise the per-face unselect logic runs, which acts only on the source
                    // state.
                    if (sourceSelSet.Count == 0 && targetSelSet.Count == 0) {
                        ResetInteractorData();
                    }
                    else {
                        HandleEntityUnSelectedEventData(selStateEventArgs.mLastSelection.PathedObject, selSet, freewayCmdState);
                    }

                    UpdateSelectionGlyphPosition();

                    break;

                case SelectionCommandStateEventArgs.SelectionStateContext.SEL_STATE_CONTEXT_SELSTATE_END:
                    // On leaving a selection state, the cached data is dropped only when neither
                    // set holds anything.
                    if (sourceSelSet.Count == 0 && targetSelSet.Count == 0) {
                        ResetInteractorData();
                    }
                    break;
            }

            // Reached after every branch of the switch, including contexts it does not list.
            Document.Draw();
        }

        public void UpdateSelectionGlyphPosition() {
            // Puts the target state's glyph at the last source pick point, so before any source
            // pick it sits at the default Point3d.
            GlyphableSelectionCommandStateRbC lReplaceFaceTargetSelStateRbC = GetCommandState(IDS_REPLACEFACE_TARGET_STATE) as GlyphableSelectionCommandStateRbC;
            Autodesk.Catalyst.Freeway.CommandFramework.HUDControls.HUDPlaceManager lPlaceMgr = Autodesk.Catalyst.Freeway.CommandFramework.HUDControls.HUDPlaceManager.Instance(Document);
            lPlaceMgr.SetGlyphPosition(lReplaceFaceTargetSelStateRbC, mPickPoint);
        }
        #endregion

        #region public contract

        /// <summary>
        /// CONSTRUCTOR.
        /// </summary>
        public ReplaceFaceCmdInteractor(Application app, FreewayDocument doc, Command cmd) : base(app, doc, cmd) {
            // Lets previews be made with undo support in the base interactor.
            IncrementPreviewWithUndo = true;
        }

        /// <summary>
        /// Return the selection criteria for context invocation.
        /// </summary>
        internal static List<SelectionStateInfo> GetSelectionCriteriaForContextInvocation() {
            // One criterion: body faces on any body type, with the third SelectionStateInfo
            // argument set to true.
            List<SelectionStateInfo> lSelInfoList = new List<SelectionStateInfo>();
            SelectionCommandState.SelectionCmdStateFilter selFilter = SelectionCommandState.SelectionCmdStateFilter.BODY_FACE_SELECTION;
            SelectionCommandState.SelectionCmdStateBodyTypeFilter selBodyFilter = SelectionCommandState.SelectionCmdStateBodyTypeFilter.ALL;

            lSelInfoList.Add(new SelectionStateInfo(selFilter, selBodyFilter, true));
            return lSelInfoList;
        }

        public override void CommandStateEventSink(object sender, CommandStateEventArgs cmdEventArgs) {

            // Three kinds of event arrive here: next-state queries, selection-state events and
            // toggle events; the sender is taken as the command state that raised the event.
            FreewayCommandState cmdState = sender as FreewayCommandState;

            // When the source state completes, the target selection state is named as the next one
            // to activate.
            QueryNextSelectionStateOnCompletionArgs queryNextSelStateOnCompletion = cmdEventArgs as QueryNextSelectionStateOnCompletionArgs;
            if (queryNextSelStateOnCompletion != null) {
                queryNextSelStateOnCompletion.mNextSelStateToActivate = GetCommandState(IDS_REPLACEFACE_TARGET_STATE) as SelectionCommandState;
                return;
            }

            SelectionCommandStateEventArgs selStateEventArgs = cmdEventArgs as SelectionCommandStateEventArgs;
            // Selection events raised by this class's own set edits are dropped here to avoid
            // re-entering the handlers.
            if (selStateEventArgs != null && !mbSelfSelecting) {
                HandleSelectionStateEvent(selStateEventArgs, cmdState);
            }

            ToggleOptionCommandStateEventArgs toggleEventArgs = cmdEventArgs as ToggleOptionCommandStateEventArgs;
            if (toggleEventArgs != null) {
                // PRE_TOGGLE asks for a preview that ValidateInputsForRequest refuses through
                // mRollBackPreview; TOGGLE_ON and TOGGLE_OFF clear that flag, store the new state
                // and rebuild the chains and the source set.
                switch (toggleEventArgs.mContextArg) {
                    case ToggleOptionCommandStateEventArgs.ContextArgs.PRE_TOGGLE:

                        mRollBackPreview = true;
                        cmdEventArgs.eventTriggersPreview = true;

                        break;
                    case ToggleOptionCommandStateEventArgs.ContextArgs.TOGGLE_ON:
                        mRollBackPreview = false;
                        mSourceTangentPropogated = true;
                        PropogateAllChains();
                        break;

                    case ToggleOptionCommandStateEventArgs.ContextArgs.TOGGLE_OFF:
                        mRollBackPreview = false;
                        mSourceTangentPropogated = false;
                        UnPropogateAllChains();
                        break;

                }
                (this.GetCommandState(IDS_REPLACEFACE_TOGGLE_STATE) as ToggleOptionCommandState).Checked = mSourceTangentPropogated;
                // After any toggle event the checked state is set from mSourceTangentPropogated
                // and the context page is refreshed.
                UpdateContextPageControls();
            }
        }

        #endregion

        protected override void CreateCommandStates() {
            // Builds the source state, the multi-select target state with a glyph, and the tangent
            // toggle; each UniqueIdentifier must match the constants used by GetCommandState and
            // the event routing.
            SelectionCommandStateRbC sourceFaceSelCmdState = new SelectionCommandStateRbC(Application, this, "SourceSelSet", true);
            // Filter value from the SelectionCmdStateFilter2 set, cast to the
            // SelectionCmdStateFilter type the setter takes.
            sourceFaceSelCmdState.SetSelectionCmdStateFilter((SelectionCommandState.SelectionCmdStateFilter)SelectionCommandState.SelectionCmdStateFilter2.BODY_FACE_SELECTION_SURFACE_ONLY);
            sourceFaceSelCmdState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.ALL);
            sourceFaceSelCmdState.UniqueIdentifier = IDS_REPLACEFACE_SOURCE_STATE;
            sourceFaceSelCmdState.ControlText = Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties.Resources.IDS_REPLACEFACE_SOURCEFACES;
            sourceFaceSelCmdState.ControlRibbonGroupName = Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties.Resources.IDS_REPLACEFACE_SOURCEFACES;
            sourceFaceSelCmdState.DefaultActive = true;
            sourceFaceSelCmdState.Prompt = Autodesk.Catalyst.Freeway.UI.SurfaceCommands.Properties.Resources.IDS_REPLACEFACE_SELECT_SOURCEFACES;
            sourceFaceSelCmdState.IconSatisfied = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Selected, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Selected.Size);
            sourceFaceSelCmdState.IconUnSatisfied = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Unselected, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Unselected.Size);
            sourceFaceSelCmdState.IconDisabled = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Disabled, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Disabled.Size);
            AddCommandState(sourceFaceSelCmdState);

            GlyphableSelectionCommandStateRbC targetSelCmdState = new GlyphableSelectionCommandStateRbC(Application, this, "TargetSelSet", true);
            // Targets can be body faces, sketch work planes or body skins, matching the Face,
            // WorkPlane and body cases in the target filter and extraction code.
            targetSelCmdState.SetSelectionCmdStateFilter(SelectionCommandState.SelectionCmdStateFilter.BODY_FACE_SELECTION | SelectionCommandState.SelectionCmdStateFilter.SKETCH_WP_SELECTION |
                  SelectionCommandState.SelectionCmdStateFilter.BODY_SKIN_SELECTION);
            targetSelCmdState.SetSelectionCmdStateBodyTypeFilter(SelectionCommandState.SelectionCmdStateBodyTypeFilter.ALL);
            targetSelCmdState.UniqueIdentifier = IDS_REPLACEFACE_TARGET_STATE;
            targetSelCmdState.ControlText = Properties.Resources.IDS_REPLACEFACE_TARGETFACES;
            targetSelCmdState.ControlRibbonGroupName = Properties.Resources.IDS_REPLACEFACE_TARGETFACES;
            targetSelCmdState.DefaultActive = true;
            targetSelCmdState.Prompt = Properties.Resources.IDS_REPLACEFACE_SELECT_TARGETFACES;
            targetSelCmdState.GlyphText = Properties.Resources.IDS_REPLACEFACE_SEL_GLY_TXT;
            targetSelCmdState.MultiSelection = true;
            targetSelCmdState.IconSatisfied = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Selected, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Selected.Size);
            targetSelCmdState.IconUnSatisfied = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Unselected, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Unselected.Size);
            targetSelCmdState.IconDisabled = Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetImageFromIcon(Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Disabled, Autodesk.Catalyst.Freeway.Properties.FreewayResource.Select_Face_Disabled.Size);
            AddCommandState(targetSelCmdState);

            ToggleOptionCommandState lTangentCmdState = new ToggleOptionCommandState(Application, this);
            lTangentCmdState.ControlText = Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_TANGENT_TOGGLE_TEXT;
            lTangentCmdState.ControlRibbonGroupName = Autodesk.Catalyst.Freeway.UI.CommandFramework.Properties.CommandFrameworkRes.IDS_TANGENT_TOGGLE_TEXT;
            lTangentCmdState.Checked = false;
            lTangentCmdState.ControlIcon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.IconFilletDrag;
            lTangentCmdState.UniqueIdentifier = IDS_REPLACEFACE_TOGGLE_STATE;
            lTangentCmdState.SelectionDependent = false;
            // Makes the toggle raise the PRE_TOGGLE event that CommandStateEventSink uses to set
            // mRollBackPreview.
            lTangentCmdState.FirePreToggle = true;
            AddCommandState(lTangentCmdState);
        }

        /// <summary>
        /// Validates the request params. Returns false while a toggle change is being rolled back, otherwise
        /// true once source faces and at least one target (face, work plane or surface body) are present.
        /// </summary>
        /// <param name="preview"></param>
        /// <returns></returns>
        protected override bool ValidateInputsForRequest(bool preview) {
            if (mRollBackPreview) {
                return false;
            }
            // At least one source chain plus any one target kind is enough; for example one source
            // face and one work plane passes.
            if (mSourceFaceIds.Count > 0) {
                if (mTargetFaceIds.Count > 0 || mTargetWorkplanes.Count > 0 || mTargetSurfaceBody != null) {
                    return true;
                }
            }
            return false;
        }


        protected override void ExecuteRequest(bool preview, ref FreewayStatus status) {
            //instantiate our request only once and reuse it later
            if (mRequest == null) {
                // Component and preview flag are captured only at creation, so the request keeps
                // the mActiveComponent of the first execution.
                mRequest = new FIReplaceFaceRequest(Application.ActiveDocument as FreewayDocument, mActiveComponent, preview);
            }

            // Clears parameters from the previous run before this run's faces are set.
            mRequest.ResetAllParameters();

            // Chains are concatenated in list order, each chain's faces in their stored order,
            // with the seed last when it has tangent faces.
            List<TagIdType> allChainedFaces = new List<TagIdType>();
            foreach ( FaceChain chain in mSourceFaceIds) {
                foreach (TagIdType fId in chain.mAllChainedFaces) {
                    allChainedFaces.Add(fId);
                }
            }

            mRequest.SetSourceFaces(allChainedFaces, mSourceBodyId, mSourceBody, mSourceOccPath);
            mRequest.SetTargetFaces(mTargetFaceIds, mTargetBodyId, mTargetBody, mTargetWorkplanes, mTargetSurfaceBody, mTargetOccPath);
            // Set on every call because the value given to the constructor belongs only to the
            // first execution.
            mRequest.Preview = preview;

            ( Application.ActiveDocument as FreewayDocument).ProcessChangeRequest(mRequest, ref status);
        }

        #region IContextPageDisplayer Members

        /// <summary>
        /// Returns the name of the plugin that hosts this command.
        /// </summary>
        public string PluginName {
            get {
                // Fixed plug-in name string returned for the IContextPageDisplayer contract.
                return "FreewayFeatureCommandPlugIn";
            }
        }

        public string ContextPageName {
            // Context page title comes from the command's resource string.
            get { return Properties.Resources.IDS_REPLACEFACE; }
        }

        #endregion
    }
}
