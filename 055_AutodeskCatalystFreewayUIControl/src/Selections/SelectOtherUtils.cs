/*
 * Static helpers that start from a picked face or edge on a Freeway body and gather related
 * geometry and features: topological neighbours, the features behind a face or edge, tangent or
 * smooth chains, and protrusion or depression faces, plus a sketch-profile test. Each lookup turns
 * the entity's provider tag into a list of related tags or ids through FIBodyUtility or
 * FIModelingUtil. It then resolves those back into Face, Edge or feature objects through the
 * owning body or component, silently dropping any that don't resolve. The chain and extrusion
 * lookups also run every candidate through IsAllowed, which applies the active selection filter
 * and the pre-select event. Unsupported input mostly yields an empty result rather than an
 * exception.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FITag;

using Autodesk.Catalyst.Components.Display.Commands;
using Autodesk.Catalyst.Components.Display.Transforms;
using Autodesk.Catalyst.Components.Display.Utility;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

using Autodesk.Catalyst.Components.Core.Commands;
using Autodesk.Catalyst.Components.Core.Utility;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.UI.Common.Utils;
using Autodesk.Catalyst.Freeway.FreewayResources;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Selections
{
    public class SelectOtherUtils
    {
        /// <summary>
        /// Returns an empty set for anything other than a face or edge, for entities without
        /// Freeway provider data, or for entities without a payload body. A face yields its
        /// bounding edges and an edge yields the faces meeting along it; tags the body cannot
        /// resolve are skipped.
        /// </summary>
        public static PathedObjectSet GetTopolNeighbors(PathedObject pathedObject)
        {
            PathedObjectSet neighbors = new PathedObjectSet();
            // One tag buffer serves both branches and is filled by ref from FIBodyUtility.
            List<TagIdType> lstTags = new List<TagIdType>();

            if (pathedObject.Object is Face)
            {
                Face faceobj = pathedObject.Object as Face;
                FreewayProviderInformationForFace fwFaceprovInf = faceobj.ProviderInformation as FreewayProviderInformationForFace;
                if (fwFaceprovInf != null)
                {
                    FIBodyUtility.GetEdgesFromFace(fwFaceprovInf.mFaceID, ref lstTags);
                    if (faceobj.Payload != null && faceobj.Payload.Body != null)
                    {
                        FreewayBody bodyobj = faceobj.Payload.Body as FreewayBody;
                        foreach (TagIdType edgetag in lstTags)
                        {
                            Edge edgeObj = bodyobj.GetEdgeFromTag(edgetag);
                            if (edgeObj != null)
                            {
                                // Copies the input path and swaps its last entry for the edge, so
                                // the neighbour keeps the same parent path as the face it came
                                // from.
                                PathedObject topoposobj = new PathedObject(pathedObject);
                                topoposobj.Pop();
                                topoposobj.Push(edgeObj);
                                neighbors.Add(topoposobj);
                            }
                        }
                    }
                }
            }
            else if (pathedObject.Object is Edge)
            {
                Edge edgeobj = pathedObject.Object as Edge;
                FreewayProviderInformationForEdge fwEdgeprovInf = edgeobj.ProviderInformation as FreewayProviderInformationForEdge;
                if (fwEdgeprovInf != null)
                {
                    FIBodyUtility.GetFacesFromEdge(fwEdgeprovInf.mEdgeID, ref lstTags);
                    if (edgeobj.Payload != null && edgeobj.Payload.Body != null)
                    {
                        FreewayBody bodyobj = edgeobj.Payload.Body as FreewayBody;
                        foreach (TagIdType facetag in lstTags)
                        {
                            Face faceObj = bodyobj.GetFaceFromTag(facetag);
                            if (faceObj != null)
                            {
                                // Same path swap, with the face taking the edge's place.
                                PathedObject topoposobj = new PathedObject(pathedObject);
                                topoposobj.Pop();
                                topoposobj.Push(faceObj);
                                neighbors.Add(topoposobj);
                            }
                        }
                    }
                }
            }
            return neighbors;
        }

        /// <summary>
        /// Maps the face to feature ids through FIModelingUtil and resolves them against the
        /// component; unresolved ids are dropped, and Contains keeps each feature once in
        /// first-seen order. For a non-pattern feature whose browser parent is a pattern, the
        /// pattern is appended right after it. For example, ids {3, 3, 7} with feature 7 under
        /// pattern P give [f3, f7, P].
        /// </summary>
        public static List<FreewayFeature> GetFaceFeatures(Application application, FreewayComponent component, FreewayFace face)
        {
            List<FreewayFeature> lstFeatures=new List<FreewayFeature>();

            FreewayProviderInformationForFace providerInfo = face.ProviderInformation as FreewayProviderInformationForFace;

            List<int> ids=new List<int>();
            FIModelingUtil.GetFeaturesFromFace(face, ids);
            foreach (int id in ids)
            {
                FreewayFeature feature = component.Features.GetFeatureFromId(id);

                if (feature != null)
                {
                    if(!lstFeatures.Contains(feature))
                        lstFeatures.Add(feature);
                    if (!(feature is FreewayPatternFeature))
                    {
                        if (feature.BrowserParent() is FreewayPatternFeature)
                        {
                            FreewayPatternFeature pfeature = feature.BrowserParent() as FreewayPatternFeature;
                            if(!lstFeatures.Contains(pfeature))
                                lstFeatures.Add(pfeature);
                        }
                    }
                }
            }
                        
            
            return lstFeatures;
        }

        public static List<FreewayFeature> GetEdgeFeatures(Application application, FreewayComponent component, Edge edge)
        {
            // A missing edge, payload or body gives null, while a non-Freeway edge below gives an
            // empty list, so callers have to handle both.
            if (edge == null || edge.Payload == null || edge.Payload.Body == null)
                return null;

            List<FreewayFeature> lstFeatures = new List<FreewayFeature>();

            FreewayProviderInformationForEdge providerInfo = edge.ProviderInformation as FreewayProviderInformationForEdge;
            if (providerInfo == null)
                return lstFeatures;

            List<TagIdType> lstTags = new List<TagIdType>();
            FIBodyUtility.GetFacesFromEdge(providerInfo.mEdgeID, ref lstTags);

            FreewayBody fwbody = edge.Payload.Body as FreewayBody;

            // Unions the features of every face adjacent to the edge, reusing GetFaceFeatures per
            // face and skipping faces that are not a FreewayFace.
            foreach (TagIdType facetag in lstTags)
            {
                FreewayFace fwface = fwbody.GetFaceFromTag(facetag) as FreewayFace;
                if (fwface == null)
                    continue;
                List<FreewayFeature> lst = GetFaceFeatures(application, component, fwface);

                foreach (FreewayFeature feature in lst)
                {
                    if(!lstFeatures.Contains(feature))
                        lstFeatures.Add(feature);
                }

                lst.Clear();
            }
            return lstFeatures;
        }

        /// <summary>
        /// Builds the candidate list for tangent-chain selection. For a face, a copy of the input
        /// path comes first when allowed, followed by the tangent faces. For an edge, only the
        /// edges GetSmoothEdges reports are listed, so the input edge appears only if that call
        /// includes it. Every candidate passes IsAllowed, and failing to find a Freeway body or
        /// provider tag returns an empty list.
        /// </summary>
        public static List<PathedObject> GetTangentChainList(Application application, PathedObject pathedObject)
        {
            List<PathedObject> lstPathedObjects = new List<PathedObject>();

            FreewayBody fwbody = null;
            if (((pathedObject.Object) is Entity) && (((pathedObject.Object) as Entity).Payload != null))
                fwbody = ((pathedObject.Object) as Entity).Payload.Body as FreewayBody;

            // Get all tangent selections
            if (fwbody != null)
            {
                if (pathedObject.Object is Face)
                {
                    FreewayProviderInformationForFace providerInfo = (pathedObject.Object as Face).ProviderInformation as FreewayProviderInformationForFace;
                    if (providerInfo != null && providerInfo.mFaceID != null)
                    {
                        PathedObject po = new PathedObject(pathedObject);

                        if (IsAllowed(application, po))
                            lstPathedObjects.Add(po);

                        List<TagIdType> tagFaces = new List<TagIdType>(); ;
                        FIBodyUtility.GetTangentFaces(providerInfo.mFaceID, ref tagFaces, true);
                        if (tagFaces != null && tagFaces.Count > 0)
                        {
                            foreach (TagIdType tagId in tagFaces)
                            {
                                Face tangentFace = fwbody.GetFaceFromTag(tagId);
                                if (tangentFace != null)
                                {
                                    // Wrapped on its own rather than copied from the input path
                                    // the way the first entry is.
                                    PathedObject tangentFacePO = new PathedObject(tangentFace);
                                    if (IsAllowed(application, tangentFacePO))
                                        lstPathedObjects.Add(tangentFacePO);
                                }
                            }
                        }
                    }
                }
                else if (pathedObject.Object is Edge)
                {
                    FreewayProviderInformationForEdge providerInfo = (pathedObject.Object as Edge).ProviderInformation as FreewayProviderInformationForEdge;
                    if (providerInfo != null && providerInfo.mEdgeID != null)
                    {
                        List<TagIdType> tagEdges = new List<TagIdType>();
                        FIBodyUtility.GetSmoothEdges(providerInfo.mEdgeID, ref tagEdges);
                        if (tagEdges != null && tagEdges.Count > 0)
                        {
                            foreach (TagIdType tagId in tagEdges)
                            {
                                Edge tangentEdge = fwbody.GetEdgeFromTag(tagId);
                                if (tangentEdge != null)
                                {
                                    PathedObject tangentEdgePO = new PathedObject(tangentEdge);
                                    if (IsAllowed(application, tangentEdgePO))
                                        lstPathedObjects.Add(tangentEdgePO);
                                }
                            }
                        }
                    }
                }
            }
            return lstPathedObjects;
        }

        /// <summary>
        /// Two gates decide whether a candidate may join a list. When the current selection mode is
        /// a FilterSelectionMode it must accept the object; any other mode skips that check. Next,
        /// a pre-select query on the active document's default window is fired so subscribers can
        /// veto. The object passes only if the query stays permitted and its path is non-empty. An
        /// exception thrown while the event runs counts as not allowed.
        /// </summary>
        private static bool IsAllowed(Application application, PathedObject po)
        {
            bool bAllowed = false;
            // Check if selectable
            FilterSelectionMode filterMode = application.EventManager.SelectionEvents.SelectionMode as FilterSelectionMode;
            if (filterMode == null || filterMode.IsAllowed(po.Object))
            {
                SelectionEventQueryContext queryContext = new SelectionEventQueryContext(
                                                                application,
                                                                application.ActiveDocument.DefaultWindow,
                                                                new Selection(
                                                                    new DefaultSelectionContext(),
                                                                    po));

                try
                {
                    application.EventManager.SelectionEvents.FirePreSelectPermitted(queryContext);

                    if (queryContext.IsPermitted && po.Length > 0)
                    {
                        bAllowed = true;
                    }
                }
                catch (Exception)
                {
                    bAllowed = false;
                }
            }

            return bAllowed;
        }

        /// <summary>
        /// Lists the faces of the protrusion or depression around a face of a solid body; non-face
        /// input, non-solid bodies and faces without Freeway tags give an empty list. opType picks
        /// the direction passed to GetExtrusionForFace: SelectOtherDepression maps to -1, and any
        /// other string, including null, maps to 1. The input face itself is added only if that
        /// call returns it.
        /// </summary>
        public static List<PathedObject> GetProtrusionDepressionList(Application application, PathedObject pathedObject, string opType)
        {
            List<PathedObject> lstPathedObjects = new List<PathedObject>();

            FreewayBody fwbody = null;
            if (((pathedObject.Object) is Entity) && (((pathedObject.Object) as Entity).Payload != null))
                fwbody = ((pathedObject.Object) as Entity).Payload.Body as FreewayBody;

            // Get all protrusion or depression faces
            if (fwbody != null && fwbody.BodyType == FreewayBodyType.Solid)
            {
                if (pathedObject.Object is Face)
                {
                    FreewayProviderInformationForFace providerInfo = (pathedObject.Object as Face).ProviderInformation as FreewayProviderInformationForFace;
                    if (providerInfo != null && providerInfo.mFaceID != null)
                    {
                        List<TagIdType> tagFaces = new List<TagIdType>();
                        try
                        {
                            FIBodyUtility.GetExtrusionForFace(providerInfo.mFaceID, ref tagFaces, (opType == Components.FreewayInterfaces.Names.GlyphNames.SelectOtherDepression ? -1 : 1), false);
                            if (tagFaces != null && tagFaces.Count > 0)
                            {
                                foreach (TagIdType tagId in tagFaces)
                                {
                                    Face extrusionFace = fwbody.GetFaceFromTag(tagId);
                                    if (extrusionFace != null)
                                    {
                                        PathedObject extrusionFacePO = new PathedObject(extrusionFace);
                                        if (IsAllowed(application, extrusionFacePO))
                                            lstPathedObjects.Add(extrusionFacePO);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        { }
                    }
                }
            }
            return lstPathedObjects;
        }

        /// <summary>
        /// True only for a face whose payload body is a FreewayBody of type Profile; null, edges
        /// and other bodies give false.
        /// </summary>
        public static bool IsEntitySketchProfile(Entity inEntity)
        {
            if ((inEntity != null) && (inEntity is Face) && (inEntity.Payload != null) && (inEntity.Payload.Body != null) && (inEntity.Payload.Body is FreewayBody))
            {    
                if((inEntity.Payload.Body as FreewayBody).BodyType == FreewayBodyType.Profile)
                    return true;
            }
            return false;
        }

    }
}
