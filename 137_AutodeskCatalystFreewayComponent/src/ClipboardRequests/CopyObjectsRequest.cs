/*
 * Puts the current selection on the application clipboard as a copy. Execute stores the seed
 * objects on the clipboard, checks its content type against the kinds that can be copied, requires
 * detail selections to be sketch geometry from one sketch, and for face sets hands over to
 * CopyFaceSet. CopyFaceSet gathers face ids from a single body, builds a cached face set, copies
 * the features inferred from those faces through CopyFeaturesData, and replaces the clipboard
 * seeds with one object wrapping that cache. Any exception in Execute becomes an error status and
 * empties the clipboard.
 */
#region Freeway using statements
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.ImmersiveRequests.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Resources = Autodesk.Catalyst.Freeway.Components.ImmersiveRequests.Properties.Resources;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
#endregion

#region Global using statements

using System;
using System.Collections.Generic;

#endregion

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    /// <summary>
    /// A copy request holding the document being copied from and the selected objects; nothing
    /// happens until Execute runs.
    /// </summary>
    public class CopyObjectsRequest : Components.FreewayFramework.Request
    {
        /// <summary>
        /// Document whose application clipboard receives the data; it is also recorded as the
        /// clipboard source.
        /// </summary>
        private FreewayDocument mSourceDocument;
        /// <summary>
        /// Selected objects as passed in; Execute puts them on the clipboard first, and CopyFaceSet
        /// reads them again to gather faces.
        /// </summary>
        private List<PathedObject> mSeedObjects;

        #region Constructors

        public CopyObjectsRequest(FreewayDocument sourceDoc, List<PathedObject> seedObjects)
        {
            mSourceDocument = sourceDoc;
            mSeedObjects = seedObjects;
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Same clipboard that Execute reads into a local; the cast yields null if the
        /// application's clipboard is not a FreewayClipboard.
        /// </summary>
        protected FreewayClipboard FreewayClipboard
        {
            get { return mSourceDocument.Application.Clipboard as FreewayClipboard; }
        }

        /// <summary>
        /// Sketch currently active for 3D creation in the source document, or null when the
        /// document or its 3D sheet is missing.
        /// </summary>
        Sketch ActiveSketch
        {
            get
            {
                if (
                    (null != mSourceDocument)
                    &&
                    (null != mSourceDocument.Sheet3D)
                    )
                {
                    return mSourceDocument.Sheet3D.Freeway3DCreationContext.ActiveSketch;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Runs the copy; the seed objects are assigned before ContentType is read, and the source
        /// document is set last, after any face-set work.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            try
            {
                FreewayClipboard fwClipboard = mSourceDocument.Application.Clipboard as FreewayClipboard;

                //
                // Set the seed object
                // 
                fwClipboard.SeedObjects = mSeedObjects;

                // Five content types can be copied; any other type makes the check below throw,
                // which the catch turns into an error status.
                bool isModel = (fwClipboard.ContentType == FreewayClipboard.ClipboardContentType.kModel);
                bool isComponentDefinition = (fwClipboard.ContentType == FreewayClipboard.ClipboardContentType.kComponentDef);
                bool isComponentOccurrence = (fwClipboard.ContentType == FreewayClipboard.ClipboardContentType.kComponentOcc);
                bool isFaceSer = (fwClipboard.ContentType == FreewayClipboard.ClipboardContentType.kFaceSet);
                bool isDetails = (fwClipboard.ContentType == FreewayClipboard.ClipboardContentType.kDetails);

                if (!(isModel || isComponentDefinition || isComponentOccurrence || isFaceSer || isDetails))
                {
                    throw new Exception(Resources.IDS_COPY_DIFF_ENTITY_NOT_SUPPORTED);
                }

                // Details may only be sketch geometry, all from one sketch: the first item fixes
                // the sketch, so two items from sketch S1 followed by one from S2 throw the
                // different-sketch message on the third.
                if (isDetails)
                {
                    Sketch bskt = null;
                    foreach (PathedObject po in FreewayClipboard.SeedObjects)
                    {
                        SketchGeometry sg = po.Object as SketchGeometry;
                        if (sg == null)
                        {
                            throw new Exception(Resources.IDS_COPY_DIFF_ENTITY_NOT_SUPPORTED);
                        }
                        if (bskt == null)
                        {
                            bskt = sg.Sketch;
                        }
                        else if (bskt != sg.Sketch)
                        {
                            throw new Exception(Resources.IDS_COPY_DIFF_SKETCH_ENTITY_NOT_SUPPORTED);
                        }
                    }
                }
              
                // Face sets need extra work: CopyFaceSet clears the clipboard and, on success,
                // replaces the seeds with one cached face set.
                if (isFaceSer)
                {
                    CopyFaceSet(ref status);
                }

                // Set the clipboard source. 
                fwClipboard.SourceDocument = mSourceDocument;
            }
            catch (Exception e)
            {
                // The exception message becomes the error code, and clearing the clipboard keeps a
                // half-built copy from staying on it.
                status.AddStatusCode(new FreewayErrorCode(e.Message));
                FreewayClipboard.Clear();
            }
        }

        /// <summary>
        /// Collects face ids from the seed faces and features, all of which must lie on one body,
        /// then builds the cached face set and stores it as the only clipboard seed. On failure it
        /// adds FWY_ERROR_SEL_OBJ_COPY to status instead of throwing.
        /// </summary>
        public void CopyFaceSet(ref FreewayStatus status)
        {
            // Body of the first face found; every later face is compared to it by reference.
            FreewayBody fwBody = null;
            List<TagIdType> faceIds = new List<TagIdType>();
            // Set when a feature's faces reach a second body, so the outer loop over seed objects
            // can stop as well.
            bool otherBody = false;

            foreach (PathedObject PathedObject in mSeedObjects)
            {
                // A face contributes its provider face id once; a duplicate id or missing provider
                // information is skipped. Example: faces with ids 5, 5 and 8 on the same body give
                // [5, 8].
                FreewayFace fwFace = PathedObject.Object as FreewayFace;
                if (fwFace != null && fwFace.Payload.Body != null)
                {
                    if (fwBody == null)
                    {
                        fwBody = fwFace.Payload.Body as FreewayBody;
                    }
                    if (fwBody == fwFace.Payload.Body)
                    {
                        FreewayProviderInformationForFace faceProvDestData = fwFace.ProviderInformation as FreewayProviderInformationForFace;
                        if (faceProvDestData == null || faceIds.Contains(faceProvDestData.mFaceID))
                        {
                            continue;
                        }
                        faceIds.Add(faceProvDestData.mFaceID);
                        continue;
                    }
                    else
                    {
                        // A face on another body empties the list and stops the scan, so a
                        // mixed-body selection ends with no ids.
                        faceIds.Clear();
                        break;
                    }
                }

                // Features contribute every face they list, looked up through the owning
                // component, under the same single-body rule.
                FreewayFeature fwFeature = PathedObject.Object as FreewayFeature;
                if (fwFeature != null)
                {
                    foreach (TagIdType faceId in fwFeature.Faces)
                    {
                        FreewayFace fwFaceItem = fwFeature.Component.GetFaceFromId(faceId);
                        if (fwFaceItem.Payload.Body != null)
                        {
                            if (fwBody == null)
                            {
                                fwBody = fwFaceItem.Payload.Body as FreewayBody;
                            }
                            if (fwBody == fwFaceItem.Payload.Body)
                            {
                                if (!faceIds.Contains(faceId))
                                {
                                    faceIds.Add(faceId);
                                }
                            }
                            else
                            {
                                faceIds.Clear();
                                // This break exits the inner face loop; the flag then ends the
                                // loop over seed objects so no later ids are added.
                                otherBody = true;
                                break;
                            }
                        }
                    }
                    if (otherBody)
                    {
                        break;
                    }
                }
            }

            // The clipboard is emptied before the face-set data is built, so if nothing is stored
            // below it stays empty.
            FreewayClipboard.Clear();
            {
                // The cache is built only when the face list is accepted as removable and a body
                // was found; true is passed here, whereas the cut request passes false.
                if (Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility.IsFaceListRemovable(faceIds) == true && fwBody != null)
                {
                    FreewayComponent fwComponent = fwBody.Owner as FreewayComponent;
                    FIUtility.FIFaceSetCache cacheData = FIUtility.FIFaceSetCache.MakeCachedFaceSet(mSourceDocument, faceIds, fwBody.Tag, true);
                    if (cacheData != null)
                    {
                        // Features inferred from the chosen faces are cloned into the cache with
                        // their face lists rebuilt from it; the same list serves as both the
                        // candidate and the selected features.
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
                        // Origin and the Z axis are only starting values; GetSpecialPointAndNormal
                        // may overwrite them from the faces before the plane is built.
                        Autodesk.Catalyst.Freeway.Components.FIBodyUtil.FIBodyUtility.GetSpecialPointAndNormal(faceIds, ref specialPoint, ref specialNormal);
                        Autodesk.Catalyst.Components.Core.Math.Plane srcPlane = new Autodesk.Catalyst.Components.Core.Math.Plane(specialPoint, specialNormal);
                        cacheData.SetSrcPlane(srcPlane);

                        //
                        // Store the seed object in the clipboard
                        //
                        PathedObject seedObject = new PathedObject(cacheData);
                        // The cached face set, wrapped as one pathed object, replaces whatever
                        // seeds were on the clipboard.
                        List<PathedObject> seedObjects = new List<PathedObject>();

                        seedObjects.Add(seedObject);
                        FreewayClipboard.SeedObjects = seedObjects;

                        // Set the clipboard source. 
                        FreewayClipboard.SourceDocument = mSourceDocument;

                        // Records whether the faces came from a solid or a surface body.
                        if (fwBody.IsSolid() == true)
                        {
                            FreewayClipboard.FaceSetSourceBodyType = FreewayClipboard.FaceSetContentSourceBodyType.Solid;
                        }
                        else
                        {
                            FreewayClipboard.FaceSetSourceBodyType = FreewayClipboard.FaceSetContentSourceBodyType.Surface;
                        }

                        // Returning here skips the error status; every path that does not reach
                        // this line reports FWY_ERROR_SEL_OBJ_COPY.
                        return;
                    }
                }
            }

            {
                FreewayErrorCode statusCode = new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_SEL_OBJ_COPY);
                status.AddStatusCode(statusCode);
            }
        }

        /// <summary>
        /// Clones each selected feature, empties the clone's faces and refills them from the cache
        /// by feature id; a clone is added to cacheFeatures only when the cache returns a face list
        /// for it. Patterns recurse into their occurrences' features, while allCondidataFeatures
        /// stays the same throughout to judge parents.
        /// </summary>
        public void CopyFeaturesData(List<FreewayFeature> allCondidataFeatures, List<FreewayFeature> selectedFeatures, FIUtility.FIFaceSetCache cacheData, ref List<Object> cacheFeatures)
        {
            foreach (FreewayFeature fwFeature in selectedFeatures)
            {
                FreewayFeature fwFeatureClone = fwFeature.Clone();
                fwFeatureClone.Faces.Clear();
                // A parent outside the candidate set does not come along, so its pattern
                // attributes are stripped from the cache and the clone is detached. Example: a
                // feature with ParentId 12 whose feature 12 was not inferred ends with ParentId
                // -1.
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

                    // Each occurrence's face set is rebuilt from the cache, created first if
                    // missing; when the cache has no ids for an occurrence, its face set is left
                    // as it was.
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

                // isPattern tells the cache lookup that this id belongs to a pattern feature.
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

        #endregion // Methods
    }
}
