/*
 * Moves the selection to the clipboard as a cut. Execute stores the seed objects and the drag flag
 * on the clipboard and, for face-set content, calls ExecuteCutFaceSet, then records the source
 * document. ExecuteCutFaceSet merges face ids from the seeds and from the document's selection set
 * through ExtractSeedData, caches them as a face set, copies the inferred features with
 * CopyFeaturesData, and deletes the faces, or the whole body, from the document through a change
 * request. Only when status is OK after that deletion does the cache, marked as cut, become the
 * only cut object on the clipboard.
 */
#region Freeway using statements
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

#endregion

#region Global using statements

using System;
using System.Collections.Generic;

#endregion

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    /// <summary>
    /// Cut request for one document and its selection; the drag flag passes straight through to the
    /// clipboard.
    /// </summary>
    public class CutObjectsRequest : Components.FreewayFramework.Request
    {
        private FreewayDocument mSourceDocument;
        private List<PathedObject> mSeedObjects;
        /// <summary>
        /// Handed to the clipboard as CutForDrag unchanged.
        /// </summary>
        private bool mCutForDrag = false;

        public CutObjectsRequest(FreewayDocument fwDoc, List<PathedObject> seedObjects, bool cutForDrag)
        {
            mSourceDocument = fwDoc;
            mSeedObjects = seedObjects;
            mCutForDrag = cutForDrag;
        }

        #region Methods

        /// <summary>
        /// Unlike the copy request, this method has no try/catch, so exceptions propagate; the
        /// source document is set after the face-set path whatever its outcome.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            FreewayClipboard fwClipboard = mSourceDocument.Application.Clipboard as FreewayClipboard;

            //
            // Set the seed object
            // 
            fwClipboard.CutObjects = mSeedObjects;
            fwClipboard.CutForDrag = mCutForDrag;

            //
            // Build the clipboard data
            // 
            bool isFaceSer = fwClipboard.ContentType == FreewayClipboard.ClipboardContentType.kFaceSet;
            // Only face-set content needs a cache and a deletion; other content types just keep
            // the objects stored above.
            if (isFaceSer)
            {
                ExecuteCutFaceSet(ref status);
            }

            // Set the clipboard source. 
            fwClipboard.SourceDocument = mSourceDocument;
        }

        /// <summary>
        /// Gathers ids, builds the cache with false as the last argument, and then deletes the
        /// geometry from the source. The cut is recorded only after the delete succeeds; otherwise
        /// FWY_ERROR_SEL_OBJ_CUT is added to status.
        /// </summary>
        public void ExecuteCutFaceSet(ref FreewayStatus status)
        {
            FreewayClipboard fwClipboard = mSourceDocument.Application.Clipboard as FreewayClipboard;

            List<TagIdType> faceIds = new List<TagIdType>();
            FreewayBody fwBody = null;
            foreach (PathedObject po in mSeedObjects)
            {
                ExtractSeedData(po, ref fwBody, ref faceIds);
            }
            // The document's current selection is merged in after the seeds; ExtractSeedData skips
            // ids already present, so an object in both lists counts once.
            foreach (PathedObject po in mSourceDocument.SelectionSet)
            {
                ExtractSeedData(po, ref fwBody, ref faceIds);
            }

            // Clearing first means a failed cut leaves the clipboard empty.
            fwClipboard.Clear();
            if (Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility.IsFaceListRemovable(faceIds) == true)
            {
                FIUtility.FIFaceSetCache cacheData = FIUtility.FIFaceSetCache.MakeCachedFaceSet(mSourceDocument, faceIds, fwBody.Tag, false);
                if (cacheData != null)
                {
                    // remove body or face
                    FreewayComponent fwComponent = fwBody.Owner as FreewayComponent;

                    List<FreewayFeature> inferenceFeatures = fwComponent.Features.GetInferenceFeatures(faceIds);
                    if (inferenceFeatures.Count > 0)
                    {
                        List<Object> cacheFeatures = new List<Object>();
                        CopyFeaturesData(inferenceFeatures, inferenceFeatures, cacheData, ref cacheFeatures);
                        cacheData.SetSelectedFeatures(cacheFeatures);
                    }

                    // Create src plane
                    Autodesk.Catalyst.Components.Core.Math.Point3d specialPoint = Autodesk.Catalyst.Components.Core.Math.Point3d.kOrigin;
                    Autodesk.Catalyst.Components.Core.Math.Vector3d specialNormal = Autodesk.Catalyst.Components.Core.Math.Vector3d.kAxisZ;
                    Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility.GetSpecialPointAndNormal(faceIds, ref specialPoint, ref specialNormal);
                    Autodesk.Catalyst.Components.Core.Math.Plane srcPlane = new Autodesk.Catalyst.Components.Core.Math.Plane(specialPoint, specialNormal);
                    cacheData.SetSrcPlane(srcPlane);

                    // When every face of the body is selected, the body itself is deleted.
                    // Example: a six-face body with all six ids selected is deleted whole, while
                    // two of its six faces go through the face deletion request with two entries.
                    if (fwBody.Faces.Count == faceIds.Count)
                    {
                        Components.FIRequests.FIDeleteBodyRequest deleteBodyRequest = new Components.FIRequests.FIDeleteBodyRequest(mSourceDocument, fwComponent);
                        deleteBodyRequest.AddBody(fwBody.Tag, fwBody);
                        mSourceDocument.ProcessChangeRequest(deleteBodyRequest, ref status);
                    }
                    else
                    {
                        Components.FIRequests.FIDeleteFacesRequest deleteFaceRequest = new Components.FIRequests.FIDeleteFacesRequest(mSourceDocument, fwComponent);
                        foreach (TagIdType faceId in faceIds)
                        {
                            deleteFaceRequest.AddFace(fwBody.Tag, fwBody, faceId);
                        }
                        mSourceDocument.ProcessChangeRequest(deleteFaceRequest, ref status);
                    }

                    // Status after processing the delete request decides the outcome: on success
                    // the cache is marked as cut and stored; otherwise the cache is cleared and
                    // the error below is added.
                    if (status.IsOK() == true)
                    {
                        cacheData.SetIsCut(true);

                        //
                        // Store the seed object in the clipboard
                        //
                        PathedObject seedObject = new PathedObject(cacheData);
                        List<PathedObject> seedObjects = new List<PathedObject>();
                        seedObjects.Add(seedObject);
                        fwClipboard.CutObjects = seedObjects;

                        // Set the clipboard source. 
                        fwClipboard.SourceDocument = mSourceDocument;
                        return;
                    }
                    else
                    {
                        cacheData.Clear();
                    }
                }
            }

            {
                FreewayErrorCode statusCode = new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_SEL_OBJ_CUT);
                status.AddStatusCode(statusCode);
            }
        }

        /// <summary>
        /// Same feature cloning as in the copy request. Each clone's faces come from the cache,
        /// parents outside the candidate list are detached with their pattern attributes stripped,
        /// and pattern occurrences recurse and have their face sets rebuilt.
        /// </summary>
        public void CopyFeaturesData(List<FreewayFeature> allCondidataFeatures, List<FreewayFeature> selectedFeatures, FIUtility.FIFaceSetCache cacheData, ref List<Object> cacheFeatures)
        {
            foreach (FreewayFeature fwFeature in selectedFeatures)
            {
                FreewayFeature fwFeatureClone = fwFeature.Clone();
                fwFeatureClone.Faces.Clear();
                if (fwFeatureClone.ParentId > 0)
                {
                    FreewayFeature fwPFeature = fwFeatureClone.Component.Features.GetFeatureFromId(fwFeatureClone.ParentId);
                    if (!allCondidataFeatures.Contains(fwPFeature))
                    {
                        // Remove Pattern attribute from cache data
                        cacheData.StripPatternAttributes(fwFeatureClone.ParentId);
                        fwFeatureClone.ParentId = -1;
                    }
                }

                bool isPattern = false;
                FreewayPatternFeature patternFeature = fwFeatureClone as FreewayPatternFeature;
                if (patternFeature != null)
                {
                    isPattern = true;

                    foreach (FreewayPatternOccurrence occurrence in patternFeature.Occurrences)
                    {
                        List<FreewayFeature> selectedPatternFeatures = occurrence.Features;
                        CopyFeaturesData(allCondidataFeatures, selectedPatternFeatures, cacheData, ref cacheFeatures);

                        //Set the pattern occurrence classification
                        List<TagIdType> faceIds = cacheData.GetOccurrenceFaceIds(patternFeature.FeatureId, occurrence.OccurrenceId);
                        if (faceIds != null)
                        {
                            if (occurrence.FaceSet == null)
                            {
                                occurrence.FaceSet = new FreewayFaceSet((occurrence.Pattern.Component as FreewayComponent).Document as FreewayDocument, occurrence);
                            }
                            occurrence.FaceSet.Faces.Clear();
                            occurrence.FaceSet.Faces.AddRange(faceIds);
                        }
                    }
                }

                List<TagIdType> tagIds = cacheData.GetFacesByFeatureId(fwFeatureClone.FeatureId, isPattern);
                if (tagIds != null)
                {
                    foreach (TagIdType id in tagIds)
                    {
                        fwFeatureClone.AddFace(id);
                    }

                    cacheFeatures.Add(fwFeatureClone);
                }
            }
        }

        /// <summary>
        /// Adds to faceIds the ids of one selected object that lie on body, fixing body from the
        /// first face found. Faces from a different body are skipped rather than ending the scan. A
        /// single face is taken only when its body is solid, while feature faces have no solid
        /// check. Duplicate ids are ignored, so calling this twice for the same object changes
        /// nothing.
        /// </summary>
        public void ExtractSeedData(PathedObject po, ref FreewayBody body, ref List<TagIdType> faceIds)
        {
            FreewayFace fwFace = po.Object as FreewayFace;
            if (fwFace != null)
            {
                if (body == null)
                {
                    body = fwFace.Payload.Body as FreewayBody;
                }
                if (body == fwFace.Payload.Body)
                {
                    if (body.IsSolid())
                    {
                        FreewayProviderInformationForFace faceProvDestData = fwFace.ProviderInformation as FreewayProviderInformationForFace;
                        if (faceProvDestData != null)
                        {
                            if (!faceIds.Contains(faceProvDestData.mFaceID))
                            {
                                faceIds.Add(faceProvDestData.mFaceID);
                            }
                        }
                    }
                }
            }

            FreewayFeature fwFeature = po.Object as FreewayFeature;
            if (fwFeature != null)
            {
                foreach (TagIdType faceId in fwFeature.Faces)
                {
                    FreewayFace fwFaceItem = fwFeature.Component.GetFaceFromId(faceId);
                    // Feature faces that the component cannot resolve, or that have no body, are
                    // skipped.
                    if (fwFaceItem != null && fwFaceItem.Payload.Body != null)
                    {
                        if (body == null)
                        {
                            body = fwFaceItem.Payload.Body as FreewayBody;
                        }
                        if (body == fwFaceItem.Payload.Body)
                        {
                            if (!faceIds.Contains(faceId))
                            {
                                faceIds.Add(faceId);
                            }
                        }
                    }
                }
            }
        }

        #endregion // Methods
    }
}
