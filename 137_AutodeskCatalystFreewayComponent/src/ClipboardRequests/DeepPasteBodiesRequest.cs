/*
 * Pastes cloned bodies into a target component and then repairs what the clone left pointing at
 * the originals. Before cloning, PreProcessBodyClone adds more clipboard seeds: the relationships
 * and features on the copied bodies' components that touch those bodies and, for a cut, the
 * assembly constraints whose geometry lies on them. PostClonePrePasteCallback records each cloned
 * feature's ID per body tag. After the paste, UpdateFeatures maps those old IDs to new ones,
 * UpdateAssemblyConstraints re-parents cut constraints, and PostProcessClonedPaste appends each
 * body to the component's block. A pasted body is matched to its seed through its solid handle,
 * which equals the seed's until the block append replaces it; other seeds pair with cloned objects
 * by list index.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Framework.Utilities;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FISketchUtil;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    /// <summary>
    /// Deep paste of bodies: clones the selected bodies together with the features, relationships
    /// and, on cut, assembly constraints that depend on them, then fixes feature IDs, constraint
    /// occurrence paths, block membership, browser order and favorites.
    /// </summary>
    public class DeepPasteBodiesRequest : PasteClonedObjectsRequest
    {
        /// <summary>
        /// Component that receives the pasted bodies and whose block they are appended to; set by
        /// ExtractTargets from the paste target.
        /// </summary>
        private FreewayComponent mTargetComponent;
        /// <summary>
        /// Set only when the paste target is a body; AddBodyOrdered uses it as the reference body
        /// for the drop position.
        /// </summary>
        private FreewayBody mTargetBody;
        /// <summary>
        /// Left at kInFamily unless the three-argument constructor passes another position, and
        /// with kInFamily or kNone pasted bodies are not reordered.
        /// </summary>
        private BrowserUtil.DropPointPosition mDropPosition = BrowserUtil.DropPointPosition.kInFamily;
        /// <summary>
        /// Filled in PostProcessClonedPaste, one entry per pasted body, and read back through
        /// GetSeedBodyPo.
        /// </summary>
        private Dictionary<FreewayBody, PathedObject> copiedVsSeedBodyMap = new Dictionary<FreewayBody, PathedObject>();
        /// <summary>
        /// Per body tag, the IDs of cloned features touching that body, in ClonedObjects order;
        /// written in PostClonePrePasteCallback and read in UpdateFeatures.
        /// </summary>
        private Dictionary<TagIdType, List<int>> oldFeatureIDs = new Dictionary<TagIdType, List<int>>();

        /// <summary>
        /// Assembly constraints found on a cut, with which of their two geometries lie on copied
        /// bodies; each key is also added as a seed.
        /// </summary>
        private Dictionary<FreewayAssyConstraint, AssyConstraintEntityInfo> assyConstraintsMap = new Dictionary<FreewayAssyConstraint, AssyConstraintEntityInfo>();
        private int nFeatureCountBeforePaste;

        /// <param name="pastedDoc">The document to perform the paste request on.</param>
        /// <param name="target">The PathedObject that is supposed to contain the outputs of the paste.  Typically,
        /// this is expected to be a component instance, or a 'number of bodies' object.</param>
        public DeepPasteBodiesRequest(FreewayDocument pastedDoc, PathedObject target, BrowserUtil.DropPointPosition dropPos)
            : base(pastedDoc, target)
        {
            // Runs first because mTargetComponent, used below and for the feature count, is set
            // here.
            ExtractTargets();
            mDropPosition = dropPos;

            // Chooses the paste container from the target: a surface group is used as is, a
            // surface body gives its group, and a component instance gives the target component.
            // Any other target keeps whatever the base constructor set.
            if (target.Object is FreewaySurfaceGroup)
            {
                this.mPasteContainer = target.Object as FreewaySurfaceGroup;
            }
            else if (target.Object is FreewayBody)
            {
                FreewayBody surfaceGroup = target.Object as FreewayBody;
                if (surfaceGroup.IsSurface())
                {
                    this.mPasteContainer = surfaceGroup.Group;
                }
            }
            else if (target.Object is FreewayComponentInstance)
            {
                mPasteContainer = mTargetComponent;
            }

            // Snapshot taken before the paste. CopyBodyTransaction uses it to find the features
            // the paste adds. The two-argument constructor sets it the same way.
            nFeatureCountBeforePaste = mTargetComponent.FeatureCount;
        }

        public DeepPasteBodiesRequest(FreewayDocument pastedDoc, PathedObject target)
            : base(pastedDoc, target)
        {
            ExtractTargets();
            nFeatureCountBeforePaste = mTargetComponent.FeatureCount;
        }

        /// <summary>
        /// Returns the original body a pasted body was cloned from, or null for a body not pasted
        /// by this request or asked before PostProcessClonedPaste has run.
        /// </summary>
        public PathedObject GetSeedBodyPo(FreewayBody copiedBody)
        {
            return copiedVsSeedBodyMap.ContainsKey(copiedBody) ? copiedVsSeedBodyMap[copiedBody] : null;
        }

        /// <summary>
        /// Derives the target component from the four supported target kinds: a component
        /// instance's child, the owner of a Bodies collection, a surface group's component, or a
        /// body's owning component.
        /// </summary>
        private void ExtractTargets()
        {
            if (PasteTarget.Object is  ComponentInstance)
            {
                mTargetComponent = (PasteTarget.Object as ComponentInstance).Child as FreewayComponent;
            }
            else if (PasteTarget.Object is Autodesk.Catalyst.Components.Body.Objects.Bodies)
            {
                mTargetComponent = (PasteTarget.Object as Autodesk.Catalyst.Components.Body.Objects.Bodies).Owner as ComponentDefinition as FreewayComponent;
            }
            else if (PasteTarget.Object is FreewaySurfaceGroup)
            {
                mTargetComponent = (PasteTarget.Object as FreewaySurfaceGroup).FreewayComponent;
            }
            else if (PasteTarget.Object is Autodesk.Catalyst.Components.Body.Objects.Body)
            {
                mTargetBody = PasteTarget.Object as FreewayBody;
                mTargetComponent = mTargetBody.Owner as ComponentDefinition as FreewayComponent;
            }
        }

        /// <summary>Execute the paste request with the parameters specified in the constructor.
        /// You should only copy bodies to components.</summary>
        /// <param name="status">The return status of the operation.  If a failure occurs, this will be set appropriately.</param>
        public override void Execute(ref FreewayStatus status)
        {
            // Create Seed Objects for Dependents
            this.PreProcessBodyClone();

            // On error the post-processing is skipped, so no feature IDs are remapped and no body
            // is appended to the block.
            PasteClonedObjects(ref status);
            if (status.IsError())
            {
                return;
            }

            PostProcessClonedPaste(ref status);
        }

        /// <summary>
        /// Adds dependent seeds only when the clone manager has no objects queued; otherwise the
        /// seed list is left as it is.
        /// </summary>
        private void PreProcessBodyClone()
        {
            if (CloneManager.Instance.ObjectToClone.Count != 0)
            {
                return;
            }

            // Groups seed bodies by owning component, so each component's relationships and
            // features are checked once against just its own copied bodies.
            Dictionary<FreewayComponent, List<FreewayBody>> copiedBodyVsComponent = new Dictionary<FreewayComponent, List<FreewayBody>>();

            foreach (PathedObject seed in FreewayClipboard.SeedObjects)
            {
                FreewayBody body = seed.Object as FreewayBody;
                FreewayComponent component = null;
                // A body's owner is either the component itself or a Bodies collection owned by
                // it.
                if (body.Owner is FreewayComponent)
                {
                    component = body.Owner as FreewayComponent;
                }
                else if (body.Owner is Bodies)
                {
                    component = (body.Owner as Bodies).Owner as FreewayComponent;
                }

                List<FreewayBody> bodies = new List<FreewayBody>();
                if (copiedBodyVsComponent.TryGetValue(component, out bodies))
                {
                    bodies.Add(body);
                }
                else
                {
                    bodies = new List<FreewayBody>();
                    bodies.Add(body);
                    copiedBodyVsComponent.Add(component, bodies);
                }
            }

            // Dependents are appended after the bodies, so the seed list keeps the bodies first,
            // then relationships, features and, on cut, constraints.
            foreach (FreewayComponent component in copiedBodyVsComponent.Keys)
            {
                List<FreewayBody> bodies = copiedBodyVsComponent[component];
                foreach (FreewayRelationship relationship in component.Relationships)
                {
                    if (IsRelationShipOfCopiedBodies(relationship, bodies))
                    {
                        FreewayClipboard.SeedObjects.Add(new PathedObject(relationship));
                    }
                }

                foreach (FreewayFeature feature in component.Features)
                {
                    if (IsFeatureOfCopiedBodies(feature, bodies))
                    {
                        FreewayClipboard.SeedObjects.Add(new PathedObject(feature));
                    }
                }
            }

            // Assembly constraints are carried only on cut, and UpdateAssemblyConstraints later
            // finds their clones by seed index.
            if ((FreewayClipboard as Clipboard).IsCut)
            {
                GetAllConstraintsInCopiedBodies();

                foreach (FreewayAssyConstraint constraint in assyConstraintsMap.Keys)
                {
                    FreewayClipboard.SeedObjects.Add(new PathedObject(constraint));
                }
            }
        }

        /// <summary>
        /// Runs between cloning and pasting, while cloned features still carry their pre-paste IDs,
        /// and stores those IDs per body tag for UpdateFeatures to translate.
        /// </summary>
        protected override void PostClonePrePasteCallback()
        {
            List<FreewayBody> copiedBodies = new List<FreewayBody>();
            foreach (IStorageObject pastedObj in FreewayClipboard.ClonedObjects)
            {
                StorageObject copiedObj = (StorageObject)pastedObj;
                if (copiedObj is FreewayBody)
                {
                    copiedBodies.Add(copiedObj as FreewayBody);
                }
            }
            // For each cloned feature, the tags of the cloned bodies it touches; a feature
            // touching two bodies lists two tags.
            Dictionary<FreewayFeature, List<TagIdType>> newFeatureVsFaces = new Dictionary<FreewayFeature, List<TagIdType>>();
            foreach (IStorageObject pastedObj in FreewayClipboard.ClonedObjects)
            {
                StorageObject copiedObj = (StorageObject)pastedObj;
                if (copiedObj is FreewayFeature)
                {
                    FreewayFeature copiedFeature = copiedObj as FreewayFeature;
                    List<FreewayBody> bodies = GetFeatureBodies(copiedFeature, copiedBodies);
                    List<TagIdType> faces = new List<TagIdType>();
                    foreach (FreewayBody body in bodies)
                    {
                        faces.Add(body.Tag);
                    }
                    newFeatureVsFaces.Add(copiedFeature, faces);
                }
            }

            foreach (IStorageObject pastedObj in FreewayClipboard.ClonedObjects)
            {
                if (pastedObj is FreewayFeature)
                {
                    FreewayFeature copiedFeature = pastedObj as FreewayFeature;
                    // Every cloned feature was given an entry in the loop above, so this lookup
                    // finds one.
                    List<TagIdType> faces = newFeatureVsFaces[copiedFeature];
                    List<int> oldIDs = null;
                    foreach (TagIdType tagID in faces)
                    {
                        if (oldFeatureIDs.ContainsKey(tagID))
                        {
                            oldIDs = oldFeatureIDs[tagID];
                        }
                        else
                        {
                            oldIDs = new List<int>();
                            oldFeatureIDs.Add(tagID, oldIDs);
                        }

                        // Features are appended in ClonedObjects order. Example: features A (ID 5)
                        // and B (ID 8) both touching body T give oldFeatureIDs[T] = [5, 8].
                        oldIDs.Add(copiedFeature.FeatureId);
                    }
                }
            }

            base.PostClonePrePasteCallback();
        }

        /// <summary>
        /// Returns, without duplicates, the given bodies on which any of the feature's face tags
        /// resolves to a face or an edge.
        /// </summary>
        private List<FreewayBody> GetFeatureBodies(FreewayFeature feature, List<FreewayBody> bodies)
        {
            List<FreewayBody> featureBodies = new List<FreewayBody>();
            foreach (TagIdType face in feature.Faces)
            {
                foreach (FreewayBody body in bodies)
                {
                    if (body.GetFaceFromTag(face) != null || body.GetEdgeFromTag(face) != null)
                    {
                        if (!featureBodies.Contains(body))
                        {
                            featureBodies.Add(body);
                        }
                    }
                }
            }

            return featureBodies;
        }

        /// <summary>Any additional processing that needs to occur should shadow this method.</summary>
        protected override void PostProcessClonedPaste(ref FreewayStatus status)
        {
            // Both run before the append loop below, because they find seed bodies through the
            // pasted bodies' solid handles, which that loop replaces.
            UpdateFeatures();
            UpdateAssemblyConstraints();

            FIDwgUtil.EnableUndoRecording();
            Dictionary<FreewayBody, FreewaySurfaceGroup> surfaceBodyVsGroup = new Dictionary<FreewayBody, FreewaySurfaceGroup>();
            foreach (IStorageObject pastedObj in this.FreewayClipboard.ClonedObjects)
            {
                FreewayBody body = pastedObj as FreewayBody;
                if (body != null)
                {
                    // For a specific drop position the body is taken out of the component's bodies
                    // and re-inserted relative to mTargetBody. Its group is saved before Remove
                    // and reassigned after it, so the body keeps the group it had.
                    if (mDropPosition != BrowserUtil.DropPointPosition.kInFamily &&
                        mDropPosition != BrowserUtil.DropPointPosition.kNone)
                    {
                        FreewaySurfaceGroup group = body.Group;
                        mTargetComponent.Bodies.Remove(body);
                        body.Group = group;
                        mTargetComponent.AddBodyOrdered(body, mTargetBody, mDropPosition);
                    }
                    ulong cutBodySolidHandle = 0;
                    FreewayProviderInformationForBody info = body.ProviderInformation as FreewayProviderInformationForBody;
                    // Appends the body to the target component's block; cutBodySolidHandle
                    // receives the handle of the appended solid.
                    FIRealDwg.AppendBodyToBlock(info.mBodyID, mTargetComponent.BlockHandle, ref cutBodySolidHandle, 
                                                    FIBodyUtility.IsSurfaceBody(info.mBodyID));
                    // Must read the old handle before it is overwritten on the next lines, since
                    // the seed is found by it.
                    PathedObject seedBodyPathedObj = GetSeedBodyPathedObject(info.SolidHandle);
                    copiedVsSeedBodyMap.Add(body, seedBodyPathedObj);
                    info.SolidHandle = cutBodySolidHandle;
                    if (!body.IsSolid() && body.Group != null)
                    {
                        // On cut, a surface body with no name takes the seed's name.
                        if ((FreewayClipboard as Clipboard).IsCut && body.FreewayName == null)
                        {
                            body.FreewayName = (seedBodyPathedObj.Object as FreewayBody).FreewayName;
                        }
                        surfaceBodyVsGroup.Add(body, body.Group);
                    }
                }
            }

            new FIRealDWGTransaction(PastedDocument as FreewayDocument, false);

            FIDwgUtil.DisableUndoRecording();

            { // Record transaction
                List<IStorageObject> targetObjects = new List<IStorageObject>();
                targetObjects.AddRange(FreewayClipboard.ClonedObjects);
                // Passes the feature counts before and after the paste, together with the surface
                // bodies and their groups.
                CopyBodyTransaction transaction = new CopyBodyTransaction((PastedDocument as FreewayDocument), mTargetComponent, targetObjects, nFeatureCountBeforePaste, mTargetComponent.FeatureCount, surfaceBodyVsGroup);
                UpdateFavourites();
                base.PostProcessClonedPaste(ref status);
            }
        }

        /// <summary>
        /// Linear search of the seed bodies for the first one whose solid handle equals the given
        /// one; null if none matches.
        /// </summary>
        private PathedObject GetSeedBodyPathedObject(ulong seedSolidHandle)
        {
            foreach (PathedObject object3d in FreewayClipboard.SeedObjects)
            {
                FreewayBody body = object3d.Object as FreewayBody;
                if (body != null)
                {
                    FreewayProviderInformationForBody sInfo = body.ProviderInformation as FreewayProviderInformationForBody;
                    if (sInfo.SolidHandle == seedSolidHandle)
                    {
                        return (object3d);
                    }
                }
            }

            return null;
        }

        private void UpdateSolidHandleOfBodies(Bodies bodies, FreewayComponent component)
        {
            foreach (Body body in bodies)
            {
                FreewayBody fBody = body as FreewayBody;
                if (fBody != null)
                {
                    ulong appendedHandle = 0;
                    FreewayProviderInformationForBody info = fBody.ProviderInformation as FreewayProviderInformationForBody;
                    FIRealDwg.AppendBodyToBlock(info.mBodyID, component.BlockHandle, ref appendedHandle
                        , FIBodyUtility.IsSurfaceBody(info.mBodyID));
                    info.SolidHandle = appendedHandle;
                }
            }
        }

        /// <summary>
        /// On cut only, each cloned object is added to every favorites list that held its seed, and
        /// a transaction is recorded for each addition. The seed at index i is paired with
        /// ClonedObjects[i].
        /// </summary>
        private void UpdateFavourites()
        {
            if (!(FreewayClipboard as Clipboard).IsCut)
            {
                return;
            }

            int index = 0;
            foreach (PathedObject seedObj in FreewayClipboard.SeedObjects)
            {
                List<FreewayFavorites> favorites = new List<FreewayFavorites>();
                PastedDocument.Favorites.GetContainingFavourites(seedObj.Object as IStorageObject, ref favorites);

                if (favorites.Count > 0)
                {
                    IStorageObject pasteObj = FreewayClipboard.ClonedObjects[index];
                    foreach (FreewayFavorites fav in favorites)
                    {
                        fav.Add(pasteObj as IFreewayBrowserObject);
                        new DropOrReorderInFavoritesTransaction(PastedDocument, false, pasteObj as IFreewayBrowserObject, null, null, fav, null, BrowserUtil.DropPointPosition.kInFamily);
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Marks every relationship it examines dirty, matching or not. Returns true only when each
        /// entity tag resolves to a face or edge of some copied body; a relationship with no
        /// entities gives false.
        /// </summary>
        private bool IsRelationShipOfCopiedBodies(FreewayRelationship relationship, List<FreewayBody> bodies)
        {
            bool whollyContainedInBodies = true;
            relationship.IsDirty = true;
            foreach (TagIdType tag in relationship.Entities)
            {
                bool partOfBodies = false;
                foreach (FreewayBody body in bodies)
                {
                    if (body.GetFaceFromTag(tag) != null || body.GetEdgeFromTag(tag) != null)
                    {
                        partOfBodies = true;
                        break;
                    }
                }

                if (!partOfBodies)
                {
                    whollyContainedInBodies = false;
                    break;
                }
            }
            return whollyContainedInBodies && relationship.Entities.Count > 0;
        }


        /// <summary>
        /// Unlike relationships, a single face tag found on any copied body is enough for a feature
        /// to count.
        /// </summary>
        private bool IsFeatureOfCopiedBodies(FreewayFeature feature, List<FreewayBody> bodies)
        {
            foreach (TagIdType tag in feature.Faces)
            {
                foreach (FreewayBody body in bodies)
                {
                    if (body.GetFaceFromTag(tag) != null || body.GetEdgeFromTag(tag) != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds, per seed body tag, a map from old feature IDs to the new IDs the pasted features
        /// got, and applies it to each pasted body. It also drops face tags a feature can no longer
        /// resolve.
        /// </summary>
        private void UpdateFeatures()
        {
            Dictionary<TagIdType, Dictionary<int, int>> featureTagVsNewFeatureIDs = new Dictionary<TagIdType, Dictionary<int, int>>();
            Dictionary<TagIdType, int> featureVsNewFeatureID = new Dictionary<TagIdType, int>();
            List<FreewayBody> copiedBodies = new List<FreewayBody>();
            foreach (IStorageObject pastedObj in FreewayClipboard.ClonedObjects)
            {
                StorageObject copiedObj = (StorageObject)pastedObj;
                if (copiedObj is FreewayBody)
                {
                    copiedBodies.Add(copiedObj as FreewayBody);
                }
            }

            foreach (IStorageObject pastedObj in FreewayClipboard.ClonedObjects)
            {
                if (pastedObj is FreewayFeature)
                {
                    FreewayFeature copiedFeature = pastedObj as FreewayFeature;
                    List<FreewayBody> bodies = GetFeatureBodies(copiedFeature, copiedBodies);
                    foreach (FreewayBody body in bodies)
                    {
                        FreewayProviderInformationForBody body2Info = body.ProviderInformation as FreewayProviderInformationForBody;
                        // The pasted body still has its seed's solid handle here, so the seed, and
                        // through it the tag key used in oldFeatureIDs, can be found.
                        PathedObject seedBodyPO = GetSeedBodyPathedObject(body2Info.SolidHandle);
                        FreewayBody seedBody = seedBodyPO.Object as FreewayBody;
                        TagIdType tagId = seedBody.Tag;
                        // featureVsNewFeatureID keeps a running position into the tag's old-ID
                        // list. Features are visited in the same order as when the list was built,
                        // so the k-th old ID pairs with the k-th feature.
                        int oldFeatureIndex = 0;
                        List<int> oldIDs = oldFeatureIDs[tagId];
                        Dictionary<int, int> oldByNewIDs = null;
                        if (featureTagVsNewFeatureIDs.ContainsKey(tagId))
                        {
                            oldByNewIDs = featureTagVsNewFeatureIDs[tagId];
                            oldFeatureIndex = featureVsNewFeatureID[tagId];
                        }
                        else
                        {
                            oldByNewIDs = new Dictionary<int, int>(); 
                            featureTagVsNewFeatureIDs.Add(tagId, oldByNewIDs);
                            featureVsNewFeatureID.Add(tagId, oldFeatureIndex);
                        }
                        // Continuing the example: if A and B are now IDs 12 and 13, T's map
                        // becomes {5→12, 8→13}.
                        oldByNewIDs.Add(oldIDs[oldFeatureIndex], copiedFeature.FeatureId);
                        oldFeatureIndex++;
                        featureVsNewFeatureID[tagId] = oldFeatureIndex;
                    }

                    // Missing faces are collected first and removed afterwards, so Faces is not
                    // changed while it is being enumerated.
                    List<TagIdType> missingFaces = new List<TagIdType>();
                    foreach (TagIdType face in copiedFeature.Faces)
                    {
                        if (copiedFeature.GetFaceFromId(face) == null)
                        {
                            missingFaces.Add(face);
                        }
                    }

                    foreach (TagIdType face in missingFaces)
                    {
                        copiedFeature.RemoveFace(face);
                    }
                }
            }

            foreach (IStorageObject pastedObj in FreewayClipboard.ClonedObjects)
            {
                if (pastedObj is FreewayBody)
                {
                    FreewayBody pastedBody = pastedObj as FreewayBody;
                    FreewayProviderInformationForBody pastedBodyBase = pastedBody.ProviderInformation as FreewayProviderInformationForBody;
                    PathedObject seedPathedObj = GetSeedBodyPathedObject(pastedBodyBase.SolidHandle);
                    FreewayBody seedBody = seedPathedObj.Object as FreewayBody;
                    TagIdType tagId = seedBody.Tag;
                    if (featureTagVsNewFeatureIDs.ContainsKey(tagId))
                    {
                        Dictionary<int, int> oldByNewIDs = featureTagVsNewFeatureIDs[tagId];
                        // Rewrites the feature IDs stored in the pasted body from old to new using
                        // the tag's map; bodies touched by no cloned feature have no map and are
                        // skipped.
                        FIModelingUtil.UpdateFeatureID(pastedBodyBase.mBodyID, oldByNewIDs);
                    }
                }
            }

            mTargetComponent.Features.UpdateBrowser(false);        
        }


        /// <summary>
        /// The members take the default values 0 to 3, so OR-ing FirstGeomInCopiedBody (1) with
        /// SecondGeomInCopiedBody (2) gives BothGeomsInCopiedBody (3).
        /// </summary>
        enum AssyConstraintEntityInfo
        {
            NoneInCopiedBody,
            FirstGeomInCopiedBody,
            SecondGeomInCopiedBody,
            BothGeomsInCopiedBody
        }

        /// <summary>
        /// Reports which of a constraint's two geometries lies on a face or edge of any seed body.
        /// Constraints whose geometries are not both FreewayTrackInstEnt are reported as
        /// NoneInCopiedBody.
        /// </summary>
        AssyConstraintEntityInfo FetchAssyConstraintsEntityInfo(FreewayAssyConstraint constraint)
        {

            if (!(constraint.FreewayTrackGeometry1 is FreewayTrackInstEnt))
            {
                return AssyConstraintEntityInfo.NoneInCopiedBody;
            }
            TagIdType firstgeom1Tag = (constraint.FreewayTrackGeometry1 as FreewayTrackInstEnt).GetExistingTagID();

            if (!(constraint.FreewayTrackGeometry2 is FreewayTrackInstEnt))
            {
                return AssyConstraintEntityInfo.NoneInCopiedBody;
            }
            TagIdType geom2Tag = (constraint.FreewayTrackGeometry2 as FreewayTrackInstEnt).GetExistingTagID();

            AssyConstraintEntityInfo bodyCopiedInfo = AssyConstraintEntityInfo.NoneInCopiedBody;
            foreach (PathedObject clipboaredObj in FreewayClipboard.SeedObjects)
            {
                FreewayBody body = clipboaredObj.Object as FreewayBody;
                if (body != null)
                {
                    if (body.GetFaceFromTag(firstgeom1Tag) != null ||
                                            body.GetEdgeFromTag(firstgeom1Tag) != null)
                    {
                        bodyCopiedInfo |= AssyConstraintEntityInfo.FirstGeomInCopiedBody;
                    }

                    if (body.GetFaceFromTag(geom2Tag) != null || body.GetEdgeFromTag(geom2Tag) != null)
                    {
                        bodyCopiedInfo |= AssyConstraintEntityInfo.SecondGeomInCopiedBody;
                    }
                }
            }

            return bodyCopiedInfo;
        }

        /// <summary>
        /// Walks every component reachable from the active model sheet's root instance and keeps
        /// each valid constraint that touches a copied body.
        /// </summary>
        private void GetAllConstraintsInCopiedBodies()
        {
            List<FreewayComponent> allComponents = new List<FreewayComponent>();
            ModelSheet3D modelsheet2D = PastedDocument.ActiveModelSheet as ModelSheet3D;
            ComponentInstance componentInst = modelsheet2D.Model.ComponentInstance;
            GetComponentsList(componentInst, ref allComponents);
            foreach (FreewayComponent component in allComponents)
            {
                foreach (FreewayAssyConstraint constraint in component.AssyConstraints)
                {
                    if (constraint.GetValidity())
                    {
                        AssyConstraintEntityInfo entInfo = FetchAssyConstraintsEntityInfo(constraint);
                        if (entInfo != AssyConstraintEntityInfo.NoneInCopiedBody)
                        {
                            assyConstraintsMap.Add(constraint, entInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first: children are added before their parent. A component reached through several
        /// instances is added once, though its subtree is walked each time.
        /// </summary>
        private void GetComponentsList(ComponentInstance componentInst, ref List<FreewayComponent> allComps)
        {
            FreewayComponent component = componentInst.Child as FreewayComponent;
            if (component != null)
            {
                foreach (ComponentInstance childComponentInst in component.ReferencedComponentInstances)
                {
                    GetComponentsList(childComponentInst, ref allComps);
                }

                if (!allComps.Contains(component))
                {
                    allComps.Add(component);
                }
            }
        }

        /// <summary>
        /// On cut, gives each cloned constraint occurrence paths and a parent component. The seed
        /// constraint at index i pairs with ClonedObjects[i].
        /// </summary>
        public void UpdateAssemblyConstraints()
        {
            if (!(FreewayClipboard as Clipboard).IsCut)
            {
                return;
            }

            int index = 0;
            foreach (PathedObject seedObj in FreewayClipboard.SeedObjects)
            {
                FreewayAssyConstraint seedFreewayConstraint = seedObj.Object as FreewayAssyConstraint;
                if (seedFreewayConstraint != null)
                {
                    // Every constraint seed was added from assyConstraintsMap in
                    // PreProcessBodyClone, so the key is present.
                    AssyConstraintEntityInfo constraintInfo = assyConstraintsMap[seedFreewayConstraint];
                    FreewayAssyConstraint pasteConstraint = FreewayClipboard.ClonedObjects[index] as FreewayAssyConstraint;
                    // Both ends start at the paste target. If only one geometry was on a copied
                    // body, the other end keeps the path of its original selection; with both
                    // copied, both ends stay at the paste target.
                    FreewayOccurrencePath occurrencePath1 = new FreewayOccurrencePath(PasteTarget);
                    FreewayOccurrencePath occurrencePath2 = new FreewayOccurrencePath(PasteTarget);
                    seedFreewayConstraint.SetPathFromRootToParent = GetConstraintPathFromRootToParent(seedFreewayConstraint);

                    if (constraintInfo == AssyConstraintEntityInfo.FirstGeomInCopiedBody)
                    {
                        occurrencePath2 = new FreewayOccurrencePath(seedFreewayConstraint.PathedObjectForSelection2());
                    }
                    else if (constraintInfo == AssyConstraintEntityInfo.SecondGeomInCopiedBody)
                    {
                        occurrencePath1 = new FreewayOccurrencePath(seedFreewayConstraint.PathedObjectForSelection1());
                    }

                    PathedObject occurrencePath1Clone = new PathedObject();
                    PathedObject occurrencePath2Clone = new PathedObject();

                    // The paths are passed in swapped order along with swapped output references,
                    // so occurrencePath1Clone still receives the trimmed form of occurrencePath1.
                    FreewayComponent commonParent = GetClosetCommonParentComponent(occurrencePath2, occurrencePath1, ref occurrencePath2Clone, ref occurrencePath1Clone);
                    
                    // Common Component instance may not be generated if the constraint was created between 
                    // two occurrences of the same component. In which in leave it to the constraint code to update it.
                    if (commonParent == null)
                    {
                        pasteConstraint.SetSuppressed(true, false, false);
                        // The index is advanced here because continue skips the increment at the
                        // end of the loop.
                        index++;
                        continue;
                    }

                    pasteConstraint.FreewayTrackGeometry1.OccurrencePath = new FreewayOccurrencePath(occurrencePath1Clone);
                    pasteConstraint.FreewayTrackGeometry2.OccurrencePath = new FreewayOccurrencePath(occurrencePath2Clone);
                    pasteConstraint.ParentComponent = commonParent;

                    // Added without updating constraints, then the browser is refreshed.
                    commonParent.AssyConstraints.AddAssyConstraint(pasteConstraint, false/*updateConstraints*/);
                    commonParent.AssyConstraints.UpdateBrowser(false);
                }
                index++;

            }
        }

        /// <summary>
        /// Searches from the root instance of the active model sheet for the constraint's parent
        /// component and returns the first path found, or null if there is none.
        /// </summary>
        private FreewayOccurrencePath GetConstraintPathFromRootToParent(FreewayAssyConstraint constraint)
        {
            ModelSheet3D modelsheet2D = PastedDocument.ActiveModelSheet as ModelSheet3D;
            ComponentInstance componentInst = modelsheet2D.Model.ComponentInstance;
            FreewayOccurrencePath partialPath = new FreewayOccurrencePath();
            List<FreewayOccurrencePath> constraintPathList = new List<FreewayOccurrencePath>();
            ComponentUtil.RecursivelyFindComponent(constraint.ParentComponent, componentInst, partialPath, constraintPathList);
            if (constraintPathList.Count > 0)
            {
                    return constraintPathList[0];
            }
            
            return null;
        }

        /// <summary>
        /// Finds the deepest component instance shared by both paths. occPath1 holds path1[i..end]
        /// and occPath2 holds path2[j..end], and both are scanned from the deepest end, so the
        /// first match is the nearest common parent. The outputs receive each path below that
        /// instance. Example: [Root, A, B] and [Root, A, C] match at A, the outputs get B and C,
        /// and A's child component is returned.
        /// </summary>
        private FreewayComponent GetClosetCommonParentComponent(FreewayOccurrencePath path1, FreewayOccurrencePath path2, ref PathedObject occurrencePath1, ref PathedObject occurrencePath2)
        {
            PathedObject occPath1 = new PathedObject();

            for (int i = path1.Length - 1; i >= 0; i--)
            {
                FreewayComponentInstance comp1 = path1[i] as FreewayComponentInstance;
                occPath1.AddFirst(comp1);
                PathedObject occPath2 = new PathedObject();

                for (int j = path2.Length - 1; j >= 0; j--)
                {
                    FreewayComponentInstance comp2 = path2[j] as FreewayComponentInstance;
                    occPath2.AddFirst(comp2);

                    if (comp1 == comp2)
                    {
                        // Requires both paths to hold the same instances at every index from 0 to
                        // i.
                        if (ArePathsUnique(path1, path2, i))
                        {
                            // Remove common path from each instance
                            for (int t = 1; t < occPath1.Length; t++)
                            {
                                occurrencePath1.Push(occPath1[t]);
                            }
                            for (int t = 1; t < occPath2.Length; t++)
                            {
                                occurrencePath2.Push(occPath2[t]);
                            }

                            // If the common instance was the path's last element, nothing remains
                            // below it, so the instance itself is used.
                            if (occurrencePath1.Length == 0)
                            {
                                occurrencePath1.AddFirst(path1[i]);
                            }
                            if (occurrencePath2.Length == 0)
                            {
                                occurrencePath2.AddFirst(path2[j]);
                            }
                            return ((ComponentInstance)comp1).Child as FreewayComponent;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// True when path1 and path2 hold the same object at every index from index down to 0.
        /// </summary>
        private bool ArePathsUnique(PathedObject path1, PathedObject path2, int index)
        {
            for (int i = index; i >= 0; i--)
            {
                if (path1[i] != path2[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
