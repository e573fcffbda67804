/*
 * Collects a set of bodies, possibly spread over several components, and wraps a kernel change to
 * them as one change request. Callers add bodies directly or through one of their faces. Each
 * addition also records the body's owning component, surface group, name, kernel body type and
 * face materials. PreExecute takes the history stream's before delta and Execute does nothing.
 * PostExecute takes the after delta, tags changed entities from the two deltas, then refreshes
 * features, constraints, dimensions, relationships and surface groups. Lump separation is queued
 * as further requests, while default and unstitched surface groups are created at once through the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Display.Services;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Services;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Implements a modification request that applies the same set of ASM functions that 
    /// is driven by the user parameters on a group of bodies. The scope of the modification
    /// request will contain multiple bodies.
    /// </summary>
    public class FIMultiBodyModificationRequest : FIModificationRequest
    {
        //
        // functions defined by modification request type
        //

        /// <summary>
        /// Initializes an instance of the <see cref="FIMultiBodyModificationRequest"/> class. The bodies are added later. 
        /// </summary>
        public unsafe FIMultiBodyModificationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            // Starts with empty lists so bodies can be added later through AddBody or AddFace.
            mgcBodyIds = new List<TagIdType>();
            mgcFreewayBodies = new List<FreewayBody>();

            mTransaction = null;
            mLastPreviewTransaction = null;

            mFeatureTransaction = null;

            mbSMIManagedHistory = false;
            // Stays true until the first PreExecute under SMI-managed history takes the before
            // delta.
            mbFirstOperation = true;
            
            // Initialize member attributes
            mpHS = null;
            mpBefore = null;
            mpAfter = null;

            mgcFreewayFeatureTransactions = new Dictionary<FreewayComponent, FIFreewayFeatureTransaction>();

            mgcAffectedComponentBodyIds = new Dictionary<FreewayComponent, List<TagIdType>>();

            // Only this map compares keys with TagIdTypeComparer; the other tag-keyed maps use the
            // default equality of TagIdType.
            mgcBodyIdComponents = new Dictionary<TagIdType, FreewayComponent>(new TagIdTypeComparer());

            mgcFaceAppearanceDic = new Dictionary<TagIdType, ProteinMaterial>();

            mgcBodyToGroupMap = new Dictionary<TagIdType, FreewaySurfaceGroup>();
            mgcBodyToNameMap = new Dictionary<TagIdType, String>();
            mgcBodyToTypeMap = new Dictionary<FreewayBody, int>();

            mgcMaterialTransaction = null;

            mbLumpsSeparated = false;
            mSeparatedBodyIds = new List<TagIdType>();

            mgcSurfaceGroups = new List<FreewaySurfaceGroup>();

            
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FIMultiBodyModificationRequest"/> class with the bodies to be modified with this request. 
        /// </summary>
        public unsafe FIMultiBodyModificationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<TagIdType> gcBodyIds, List<FreewayBody> gcFreewayBodies, [MarshalAs(UnmanagedType.U1)] bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            // The caller's lists are stored by reference, not copied, so later AddBody and
            // RemoveBody calls change them too. Unlike AddBody, this constructor fills none of the
            // component, group, name, type or appearance maps for these bodies.
            mgcBodyIds = gcBodyIds;
            mgcFreewayBodies = gcFreewayBodies;

            mTransaction = null;
            mLastPreviewTransaction = null;

            mFeatureTransaction = null;

            mbSMIManagedHistory = false;
            mbFirstOperation = true;

            // Initialize member attributes
            mpHS = null;
            mpBefore = null;
            mpAfter = null;

            mgcFreewayFeatureTransactions = new Dictionary<FreewayComponent, FIFreewayFeatureTransaction>();

            mgcAffectedComponentBodyIds = new Dictionary<FreewayComponent, List<TagIdType>>();

            mgcBodyIdComponents = new Dictionary<TagIdType, FreewayComponent>(new TagIdTypeComparer());

            mgcFaceAppearanceDic = new Dictionary<TagIdType, ProteinMaterial>();

            mgcBodyToGroupMap = new Dictionary<TagIdType, FreewaySurfaceGroup>();
            mgcBodyToNameMap = new Dictionary<TagIdType, String>();
            mgcBodyToTypeMap = new Dictionary<FreewayBody, int>();

            mgcMaterialTransaction = null;

            mbLumpsSeparated = false;
            mSeparatedBodyIds = new List<TagIdType>();

            mgcSurfaceGroups = new List<FreewaySurfaceGroup>();


        }


        /// <summary>
        /// Adds the body owning the face to this request. 
        /// </summary>
        public void AddFace(TagIdType faceId, FreewayComponent comp)
        {
            FreewayBody gcBody;

            // A face the component cannot resolve, or one that is not a FreewayFace, is ignored.
            // The owning body comes from the face's payload, and a body that is not a FreewayBody
            // is also ignored.
            FreewayFace gcFreewayFace = comp.GetFaceFromId(faceId) as FreewayFace;
            if (gcFreewayFace != null)
            {
                gcBody = ((Entity)gcFreewayFace).Payload.Body as FreewayBody;
                if (gcBody != null)
                {
                    TagIdType gcBodyTag = (TagIdType)gcBody.Tag;
                    AddBody(gcBodyTag, gcBody);
                }
            }

        }

        /// <summary>
        /// Adds the body to this request. 
        /// </summary>
        public void AddBody(TagIdType gcBodyId, FreewayBody gcFreewayBody)
        {
            // A null id or body makes the call a no-op. Every list and map is guarded against
            // duplicates, so adding the same body twice changes nothing except rescanning
            // appearances.
            if (gcBodyId != null && gcFreewayBody != null)
            {
                if (!mgcBodyIds.Contains(gcBodyId))
                {
                    mgcBodyIds.Add(gcBodyId);
                }
                if (!mgcFreewayBodies.Contains(gcFreewayBody))
                {
                    mgcFreewayBodies.Add(gcFreewayBody);
                }

                // The owning component becomes a key of the per-component id list. UpdateFeatures,
                // UpdateBrowserForFeature and PostExecute iterate those keys, so a body in a sub
                // component pulls that component into the request.
                FreewayComponent gcFreewayComp = ((Body)gcFreewayBody).Owner as FreewayComponent;
                List<TagIdType> gcBodyIdsOfComponent = null;
                if (!mgcAffectedComponentBodyIds.TryGetValue(gcFreewayComp, out gcBodyIdsOfComponent))
                {
                    gcBodyIdsOfComponent = new List<TagIdType>();
                    mgcAffectedComponentBodyIds.Add(gcFreewayComp, gcBodyIdsOfComponent);
                }
                if (!gcBodyIdsOfComponent.Contains(gcBodyId))
                {
                    gcBodyIdsOfComponent.Add(gcBodyId);
                }
                if (!mgcBodyIdComponents.ContainsKey(gcBodyId))
                {
                    mgcBodyIdComponents.Add(gcBodyId, gcFreewayComp);
                }

                // Group, name and kernel body type are captured now, before the kernel changes the
                // body. GatherAffectedSurfaceGroups and CreateUnstitchedSurfaceGroups later read
                // the group from this map, not from the body.
                if (!mgcBodyToGroupMap.ContainsKey(gcBodyId))
                {
                    mgcBodyToGroupMap.Add(gcBodyId, gcFreewayBody.Group);
                }
                if (!mgcBodyToNameMap.ContainsKey(gcBodyId))
                {
                    mgcBodyToNameMap.Add(gcBodyId, gcFreewayBody.FreewayName);
                }
                if (!mgcBodyToTypeMap.ContainsKey(gcFreewayBody))
                {
                    mgcBodyToTypeMap.Add(gcFreewayBody, (int)gcFreewayBody.ASMBodyType);
                }


                // Rescans the faces of every body held so far, not just this one. A face id
                // already in the appearance map keeps the material recorded first.
                PrepareAppearanceData();
            }
        }


        /// <summary>
        /// Removes the body to this request. 
        /// </summary>
        public void RemoveBody(TagIdType gcBodyId, FreewayBody gcFreewayBody)
        {
            if (gcBodyId != null && gcFreewayBody != null)
            {
                // Removes the id from both lists and from the owning component's id list. The
                // component key stays in mgcAffectedComponentBodyIds even when its list becomes
                // empty, so PostExecute still visits that component. Group, name, type and
                // appearance entries are left in place.
                mgcBodyIds.Remove(gcBodyId);
                mgcFreewayBodies.Remove(gcFreewayBody);

                FreewayComponent gcBodyComponent = null;
                if (mgcBodyIdComponents.TryGetValue(gcBodyId, out gcBodyComponent))
                {
                    List<TagIdType> gcBodyIdsOfComponent = null;
                    if (mgcAffectedComponentBodyIds.TryGetValue(gcBodyComponent, out gcBodyIdsOfComponent))
                    {
                        gcBodyIdsOfComponent.Remove(gcBodyId);
                    }
                }

                mgcBodyIdComponents.Remove(gcBodyId);

            }
        }

        /// <summary>
        /// Empties the body lists, component maps, feature transactions and separated ids. The
        /// group, name, type and face appearance maps and the surface group list are kept.
        /// </summary>
        public void Clear()
        {
            mgcBodyIds.Clear();
            mgcFreewayBodies.Clear();
            mgcAffectedComponentBodyIds.Clear();
            mgcBodyIdComponents.Clear();
            mgcFreewayFeatureTransactions.Clear();
            mSeparatedBodyIds.Clear();
        }



        /// <summary>
        /// Must run before the kernel work. It records tracking references on the request
        /// component's relationships and takes the before delta that TagEntities later pairs with
        /// the after delta.
        /// </summary>
        public override unsafe void PreExecute()
        {

            foreach (FreewayRelationship relationship in GetFreewayComponent().Relationships)
            {
                relationship.RecordTrackingReferences();
            }

            HISTORY_STREAM* gpHS = (HISTORY_STREAM*)GetFreewayDocument().ExternalDatabaseInfo.GetHistoryStream();
            mpHS = gpHS;
            // Under SMI-managed history the before delta is taken only on this instance's first
            // PreExecute, so the span to the after delta covers every operation since then.
            // Otherwise each call takes a fresh before delta.
            if (mbSMIManagedHistory)
            {
                if (mbFirstOperation)
                {
                    mpBefore = AcisApi.GetHistoryDelta(gpHS);
                    mbFirstOperation = false;
                }
            }
            else
            {
                mpBefore = AcisApi.GetHistoryDelta(gpHS);
            }

            FINameTagManager.BodyModifyRequestPreExecute();

            // Surface groups are gathered from the recorded group map only for real runs, not
            // previews.
            if (!Preview)
            {
                GatherAffectedSurfaceGroups();
            }

        }

        /// <summary>
        /// Does no work itself; the request's effect is read from the deltas taken around it.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            //nothing done here
        }


        public override unsafe void PostExecute(ref FreewayStatus status)
        {

            MakeSheetsDoubleSided();

            // The after delta is taken from the stream stored in PreExecute, so PreExecute must
            // have run first. TagEntities then names entities from the before and after pair.
            mpAfter = AcisApi.GetHistoryDelta(mpHS);
            TagEntities();

            
            
            // Previews neither update features nor mark the affected components as modified.
            if (GetPreviewFlag() != true)
            {
                UpdateFeatures();
                foreach (FreewayComponent component in mgcAffectedComponentBodyIds.Keys)
                {
                    component.Modified = true;
                }
            }
            

            // Constraints, dimensions and relationships are refreshed in both preview and real
            // runs.
            UpdateAssemblyConstraints(status);

            UpdateDimension(status);

            UpdateRelationships();

            if (!Preview)
            {
                CreateUnstitchedSurfaceGroups();
            }

            int bCanSeparateLumpsInSurfaceBodies;
            // The external application name is lower-cased before the compare, so any casing of
            // the two names turns separation off.
            String appName = ((Autodesk.Catalyst.Freeway.Components.Application.Objects.Application)GetFreewayDocument().Application).ExternalAppName.ToLower().ToString();
            if (appName.Equals("inventor") || appName.Equals("inventorlt") ) // No need to try and separate when modifying in Inventor
            {
                bCanSeparateLumpsInSurfaceBodies = 0;
            }
            else
            {
                bCanSeparateLumpsInSurfaceBodies = 1;
            }
            
            // Separation runs only for a real run, when DoSeparateLumpsInSurfaceBodies allows it
            // and the host is neither named application. The separation work is queued as
            // requests, not done here.
            if (!Preview && DoSeparateLumpsInSurfaceBodies() && (byte)bCanSeparateLumpsInSurfaceBodies != 0) // No need to try and separate when modifying in Inventor
            {
                
                // fix for separating lumps in surface bodies
                // it is required because feature history may not 
                // record separating lumps that happened in Inventor
                //
                SeparateLumpsInSurfaceBodies();
            }
            

            return;
        }


        /// <summary>
        /// Starts iteration at the head of the list, then reads NextEntity until it returns null,
        /// storing each entity pointer as a long. An empty list gives an empty result.
        /// </summary>
        public unsafe List<long> intListFromENTITYLIST(ENTITY_LIST* el)
        {
            AcisApi.InitEntityList(el);
            var retVal = new List<long>();
            ENTITY* item = AcisApi.NextEntity(el);
            while (item != null)
            {
                retVal.Add((long)item);
                item = AcisApi.NextEntity(el);
            }
            return retVal;
        }


        /// <summary>
        /// Hands back the internal list itself, so the caller sees any later change. It holds each
        /// split body id followed by the new empty body ids made for it. The flag is true once any
        /// body has been split.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetListOfBodyIdsAfterSeparateLumps(ref List<TagIdType> separatedBodyIds)
        {
            separatedBodyIds = mSeparatedBodyIds;
            return mbLumpsSeparated;
        }


        /// <summary>
        /// Must be set before the first PreExecute to change how the before delta is taken.
        /// </summary>
        public void SetSMIManagedHistory([MarshalAs(UnmanagedType.U1)] bool bFlag)
        {
            mbSMIManagedHistory = bFlag;
        }

        public bool SMIManagedHistory
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mbSMIManagedHistory;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mbSMIManagedHistory = value;
            }
        }

        /// <summary>
        /// As the usr user input for multi body creation, update the feature associated with the bodies.
        /// </summary>
        public void UpdateFeatures()
        {
            FreewayComponent gcComponent;
            FreewayComponent gcComp;
            // Creates one feature transaction for each affected component not yet tracked and
            // records its feature count before the update. A transaction left from an earlier call
            // keeps its first before count.
            foreach (FreewayComponent gcComp2 in mgcAffectedComponentBodyIds.Keys)
            {
                gcComponent = gcComp2;
                if (!mgcFreewayFeatureTransactions.ContainsKey(gcComp2))
                {
                    FIFreewayFeatureTransaction ft = new FIFreewayFeatureTransaction(GetFreewayDocument(), gcComponent, false);
                    mgcFreewayFeatureTransactions.Add(gcComponent, ft);

                    ft.SetFeatureCountBefore(gcComponent.FeatureCount);
                }
            }

            // mFeatureTransaction becomes the request component's transaction, or null when none
            // of the added bodies belongs to that component.
            mgcFreewayFeatureTransactions.TryGetValue(GetFreewayComponent(), out mFeatureTransaction);
            UpdateFeature();

            // After counts are taken once UpdateFeature has run, so each transaction spans the
            // features it changed.
            foreach (FreewayComponent gcComp2 in mgcAffectedComponentBodyIds.Keys)
            {
                gcComp = gcComp2;
                FIFreewayFeatureTransaction ft = null;
                if (mgcFreewayFeatureTransactions.TryGetValue(gcComp, out ft))
                {
                    ft.SetFeatureCountAfter(gcComp.FeatureCount);
                }
            }
        }

        /// <summary>
        /// Checks the features the modification touched; the base finds nothing to check.
        /// </summary>
        public virtual bool ValidateAffectedFeatures()
        {
            // The base accepts every feature; derived requests override this.
            return true;
        }

        /// <summary>
        /// Checks the component's feature against the model: the faces the kernel no longer
        /// holds are dropped from it.
        /// </summary>
        public void ValidateFeature(FreewayComponent component, int featureId)
        {
            // An unknown feature id makes the call a no-op.
            FreewayFeature feature = component.Features.GetFeatureFromId(featureId);
            if (feature == null)
                return;
            // Iterates a copy of the face list because RemoveFace changes the feature's own list
            // during the loop.
            foreach (TagIdType face in new List<TagIdType>(feature.Faces))
            {
                if (!FIBodyUtility.IsFace(face))
                    feature.RemoveFace(face);
            }
        }

        /// <summary>
        /// Update this feature.
        /// </summary>
        public void UpdateFeature()
        {
            // Derived requests fill feature data first, then it is checked, and last the browser
            // is refreshed with allfeature false.
            PopulateFeatureData();
            ValidateAffectedFeatures();
            UpdateBrowserForFeature(false);

        }

        /// <summary>
        /// Update browser.
        /// </summary>
        public void UpdateBrowserForFeature([MarshalAs(UnmanagedType.U1)] bool allfeature)
        {
            // Refreshes every affected component and then the request's own component, which is
            // refreshed twice if it is also affected.
            foreach (FreewayComponent component in mgcAffectedComponentBodyIds.Keys)
            {
                component.Features.UpdateBrowser(allfeature);
            }

            GetFreewayComponent().Features.UpdateBrowser(allfeature);

        }


        /// <summary>
        /// virtual. Derived class must implement this.
        /// </summary>
        public virtual void UpdatePhysicalProperty()
        {

        }

        /// <summary>
        /// For each face that has a material, records that material under the face id from the
        /// face's provider information.
        /// </summary>
        public void PrepareAppearanceData()
        {
            foreach (FreewayBody gcBody in mgcFreewayBodies)
            {
                IEnumerator<Face> faceEnume = ((IEnumerable<Face>)((Autodesk.Catalyst.Components.Body.Objects.Body)gcBody).Faces).GetEnumerator();
                try
                {
                    while (faceEnume.MoveNext())
                    {
                        FreewayFace faceItem = (FreewayFace)faceEnume.Current;
                        FreewayProviderInformationForFace gcProviderInformation = (FreewayProviderInformationForFace)((Autodesk.Catalyst.Components.Body.Objects.Entity)faceItem).ProviderInformation;
                        if (((Mesh)faceItem).ProteinMaterial != null && !mgcFaceAppearanceDic.ContainsKey(gcProviderInformation.mFaceID))
                        {
                            mgcFaceAppearanceDic.Add(gcProviderInformation.mFaceID, ((Mesh)faceItem).ProteinMaterial);
                        }

                    }
                }
                finally
                {
                    // The enumerator is disposed even if a cast throws.
                    if (faceEnume != null)
                        faceEnume.Dispose();
                }
            }
        }


        /// <summary>
        /// Derived requests fill feature data here; UpdateFeature calls it first.
        /// </summary>
        public virtual void PopulateFeatureData()
        {
        }

        public void UpdateRelationships()
        {
            // Marks every relationship of the request component dirty, then deletes the invalid
            // ones.
            FreewayRelationships gcRelationships = GetFreewayComponent().Relationships;
            foreach (FreewayRelationship relationship in gcRelationships)
            {
                relationship.IsDirty = true;
            }

            // The invalid set is copied first because Remove changes the collection. Each removal
            // is also recorded with a delete transaction using the preview flag.
            foreach (FreewayRelationship gcInvalidRelationship in new List<FreewayRelationship>(gcRelationships.InvalidRelationships()))
            {
                new FIDeleteRelationshipTransaction(GetFreewayDocument(), gcInvalidRelationship, GetPreviewFlag());
                gcRelationships.Remove(gcInvalidRelationship);
            }

        }



        /// <summary>
        /// Rebuilds mgcSurfaceGroups from scratch on each call. It holds each distinct group of a
        /// surface body, as recorded when the body was added; other bodies, and bodies without a
        /// group, are skipped.
        /// </summary>
        public void GatherAffectedSurfaceGroups()
        {
            FreewaySurfaceGroup surfaceGroup = null;

            // Clear the last round
            mgcSurfaceGroups.Clear();

            foreach (TagIdType bodyId in mgcBodyIds)
            {
                if (FIBodyUtility.IsSurfaceBody(bodyId) == true)
                {
                    surfaceGroup = null; // clear

                    mgcBodyToGroupMap.TryGetValue(bodyId, out surfaceGroup);
                    if (surfaceGroup != null && !mgcSurfaceGroups.Contains(surfaceGroup))
                        mgcSurfaceGroups.Add(surfaceGroup);
                }
            }
        }

        /// <summary>
        /// Finds single-face surface bodies and makes sure their surface group has an unstitched
        /// child group.
        /// </summary>
        public void CreateUnstitchedSurfaceGroups()
        {
            FreewaySurfaceGroup gesFreewaySurfaceGroup = null;
            FreewayDocument gesFreewayDocument = null;
            FreewayComponent gesFreewayComponent = null;
            List<TagIdType> gesFaceIds = null;

            List<FreewaySurfaceGroup> gesUnstitchedSurfaceGroups = new List<FreewaySurfaceGroup>();

            foreach (TagIdType bodyId in mgcBodyIds)
            {
                if (FIBodyUtility.IsSurfaceBody(bodyId) == true)
                {
                    gesFaceIds = new List<TagIdType>();
                    FIBodyUtility.GetFacesFromBody(bodyId, ref gesFaceIds);
                    // Only bodies with exactly one face count; a body with no faces, or with two
                    // or more, is skipped.
                    if (gesFaceIds.Count == 1)
                    {
                        gesFreewaySurfaceGroup = null;
                        mgcBodyToGroupMap.TryGetValue(bodyId, out gesFreewaySurfaceGroup);
                        // With no recorded group, the owning component's default group is used. If
                        // the component has none yet, one is created at once through
                        // ProcessChangeRequest so it exists for the next step.
                        if (gesFreewaySurfaceGroup == null) //body was not created using surface group
                        {
                            gesFreewayComponent = null;
                            mgcBodyIdComponents.TryGetValue(bodyId, out gesFreewayComponent);
                            if (gesFreewayComponent != null)
                            {
                                FreewaySurfaceGroups gesFreewaySurfaceGroups = gesFreewayComponent.FreewaySurfaceGroups;
                                if (gesFreewaySurfaceGroups != null)
                                {
                                    gesFreewaySurfaceGroup = gesFreewaySurfaceGroups.GetDefaultGroup();
                                    if (gesFreewaySurfaceGroup == null)
                                    {
                                        FreewayStatus gesStatus = new FreewayStatus();
                                        gesFreewayDocument = GetFreewayDocument();
                                        //Create Default Surface Group
                                        FICreateDefaultSurfaceGroupRequest defaultGroupRequest =
                                            new FICreateDefaultSurfaceGroupRequest(gesFreewayDocument, gesFreewayComponent);
                                        gesStatus = new FreewayStatus();
                                        gesFreewayDocument.ProcessChangeRequest(defaultGroupRequest, ref gesStatus);
                                        gesFreewaySurfaceGroup = defaultGroupRequest.NewGroup;
                                    }
                                }
                            }
                            if (gesFreewaySurfaceGroup == null)
                            {
                                continue; //Surface body not created via surface group
                            }
                        }
                        
                        //Check for the existence of an unstitched child, if it exists ignore
                        if (gesFreewaySurfaceGroup.GetSpecialSurfaceGroup(SurfaceGroupType.Unstitched) == null)
                        {
                            // Groups that already have an unstitched child are skipped, and a
                            // group shared by several bodies is listed once.
                            if (gesUnstitchedSurfaceGroups.Contains(gesFreewaySurfaceGroup) == false)
                            {
                                gesUnstitchedSurfaceGroups.Add(gesFreewaySurfaceGroup);
                            }
                        }
                    }
                }
            }

            // Each collected group gets one unstitched-group request, processed at once through
            // the document rather than queued.
            foreach (FreewaySurfaceGroup gesUnstitchedSurfaceGroup in gesUnstitchedSurfaceGroups)
            {
                PathedObject gesPathedObject = new PathedObject(gesUnstitchedSurfaceGroup);
                gesFreewayDocument = GetFreewayDocument();
                FICreateUnstitchedGroupRequest gesRequest = new FICreateUnstitchedGroupRequest(gesFreewayDocument, gesUnstitchedSurfaceGroup.FreewayComponent, gesPathedObject);
                FreewayStatus gesStatus = null;
                gesStatus = new FreewayStatus();
                gesFreewayDocument.ProcessChangeRequest(gesRequest, ref gesStatus);
            }

        }

        /// <summary>
        /// Walks up from each gathered group and queues deletes for empty, non-default groups. Each
        /// group must have no bodies, and its total group count must equal the number of levels
        /// already queued below it.
        /// </summary>
        public void PurgeUnnecessarySurfaceGroups()
        {
            FreewaySurfaceGroup gesParentGroup = null;
            int geuParentGroupCount = 0;
            foreach (FreewaySurfaceGroup gesFreewaySurfaceGroup in mgcSurfaceGroups)
            {
                geuParentGroupCount = 0;
                if (gesFreewaySurfaceGroup != null)
                {
                    gesParentGroup = gesFreewaySurfaceGroup;
                    //No bodies have been created under the parent structure. Destroy
                    while (gesParentGroup.TotalGroupCount == geuParentGroupCount && gesParentGroup.BodyCount == 0 && gesParentGroup.SurfaceGroupType != SurfaceGroupType.Default)
                    {
                        PathedObject gesPathedObject = new PathedObject(gesParentGroup);
                        FIDeleteSurfaceGroupRequest gesDeleteGroupRequest = new FIDeleteSurfaceGroupRequest(GetFreewayDocument(), gesParentGroup.FreewayComponent, gesPathedObject);
                        QueueRequest(gesDeleteGroupRequest);
                        gesParentGroup = gesParentGroup.Parent;
                        // Trace: a leaf with TotalGroupCount 0 and BodyCount 0 is queued, and the
                        // counter becomes 1. Its parent is queued next only if its TotalGroupCount
                        // is 1, it has no bodies and it is not a default group.
                        geuParentGroupCount++;
                        if (gesParentGroup == null)
                        {
                            //If for some reason the group has no parents, ignore it
                            break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Reads both deltas, so it must follow the after delta being taken in PostExecute; the tag
        /// manager is disposed when tagging ends.
        /// </summary>
        public unsafe void TagEntities()
        {

            using (FINameTagManager gesTagManager = new FINameTagManager())
            {
                gesTagManager.Initialize(GetFreewayDocument().FINameTagDatabase, mpBefore, mpAfter);

                gesTagManager.TagBodyModifyRequest();
            }

        }


        /// <summary>
        /// Derived implementation of Dispose() that will be called by Freeway.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // base.Dispose is always called with the same flag that came in.
            if (disposing)
            {
                try
                {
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



        /// <summary>
        /// virtual
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool DoSeparateLumpsInSurfaceBodies()
        {
            // Derived requests can return false to keep PostExecute from separating lumps.
            return true;
        }

        /// <summary>
        /// Exposes the face id to material map built by PrepareAppearanceData. The setter replaces
        /// the map, and later AddBody calls add into the new one.
        /// </summary>
        public Dictionary<TagIdType, ProteinMaterial> FaceAppearanceDic
        {
            get
            {
                return mgcFaceAppearanceDic;
            }
            set
            {
                mgcFaceAppearanceDic = value;
            }
        }

        /// <summary>
        /// Exposes the stored history stream and deltas as untyped pointers for derived requests,
        /// casting back to the typed pointer on set.
        /// </summary>
        protected unsafe void* HISTORYSTREAM
        {
            get
            {
                return mpHS;
            }
            set
            {
                mpHS = (HISTORY_STREAM*)value;
            }
        }

        protected unsafe void* DELTA_STATE_BEFORE
        {
            get
            {
                return mpBefore;
            }
            set
            {
                mpBefore = (DELTA_STATE*)value;
            }
        }

        protected unsafe void* DELTA_STATE_AFTER
        {
            get
            {
                return mpAfter;
            }
            set
            {
                mpAfter = (DELTA_STATE*)value;
            }
        }

        /// <summary>
        /// Internal constraints are rebuilt only from a feature with no parent. The old ones are
        /// removed recursively first, then new ones are created recursively.
        /// </summary>
        protected void UpdateInternalFeatureConstraints(FreewayFeature gcFeat)
        {
            //Only update internal constraints at top level
            if (gcFeat.Parent == null)
            {
                RemoveInternalFeatureConstraints(gcFeat);
                UpdateInternalFeatureConstraints_recursive(gcFeat);
            }
        }

        protected void UpdateInternalFeatureConstraints_recursive(FreewayFeature gcFeat)
        {
            FreewayPatternFeature pf = gcFeat as FreewayPatternFeature;

            // For a pattern feature, only the first sub-feature found, in the first occurrence
            // that has any, is visited; the flag skips all later ones.
            if (pf != null)
            {
                bool needFeatureValidated = true;
                foreach (FreewayPatternOccurrence occurrence in pf.Occurrences)
                {
                    foreach (FreewayFeature subFeature in occurrence.Features)
                    {// only need to validate once because all pattern feature, generate constraints on thier original features
                        if (needFeatureValidated)
                        {
                            UpdateInternalFeatureConstraints_recursive(subFeature);
                            needFeatureValidated = false;
                        }
                    }
                }
            }
            else
            {
                // Nested features have faces the kernel no longer holds dropped before constraints
                // are built, so the constraints refer only to faces still in the model.
                if (gcFeat.Parent != null)
                {
                    ValidateFeature(gcFeat.Component, gcFeat.FeatureId);
                }
                gcFeat.PopulateInternalConstraints();

                // Each new internal constraint is hidden from the browser and recorded with a
                // create transaction using the preview flag.
                foreach (FreewayRelationship gcRelationship in gcFeat.InternalConstraints)
                {
                    gcRelationship.BrowserVisible = false;
                    new FICreateRelationshipTransaction(GetFreewayDocument(), gcRelationship, Preview);
                }
            }
        }

        protected void RemoveInternalFeatureConstraints(FreewayFeature gcFeat)
        {
            FreewayPatternFeature pf = gcFeat as FreewayPatternFeature;


            // Pattern features recurse into every sub-feature of every occurrence, unlike the
            // update pass, which visits only the first.
            if (pf != null)
            {
                foreach (FreewayPatternOccurrence occurrence in pf.Occurrences)
                {
                    foreach (FreewayFeature subfeat in occurrence.Features)
                    {
                        RemoveInternalFeatureConstraints(subfeat);
                    }
                }
            }
            else
            {
                List<FreewayRelationship> Constraints = gcFeat.InternalConstraints;

                // Each constraint is detached from its parent and recorded with a delete
                // transaction. The feature's list is cleared after the loop, not during it.
                foreach (FreewayRelationship gcRelationship in Constraints)
                {
                    gcRelationship.Parent.Remove(gcRelationship);
                    new FIDeleteRelationshipTransaction(GetFreewayDocument(), gcRelationship, Preview);
                }

                Constraints.Clear();
            }
        }

        public unsafe void CreateASMTransaction(void* after)
        {
            // Builds the multi-body kernel transaction from the current body lists, the before and
            // after deltas as integers, the preview flag and the history mode.
            mTransaction = new FIASMMultiBodyTransaction(this.mTransactionManager, this.GetFreewayDocument(), this.mgcBodyIds, this.mgcFreewayBodies, (long)this.mpBefore, (long)this.mpAfter, this.GetPreviewFlag(), this.mbSMIManagedHistory);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool EntityAppearanceContainsPrimaryKey(int primary, ref TagIdType faceId)
        {
            // Returns the first face key, in dictionary order, whose primary part matches. faceId
            // is left unchanged when nothing matches.
            foreach (TagIdType face in mgcFaceAppearanceDic.Keys)
            {
                if (face.Primary() == primary)
                {
                    faceId = face;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For each surface body with more than one lump, queues creation of lumps minus one empty
        /// bodies. It then queues one FISeparateLumpsRequest over all split bodies and all new
        /// bodies.
        /// </summary>
        private void SeparateLumpsInSurfaceBodies()
        {
            bool bCallRequest = false;

            FreewayComponent gcFreewayComponent = GetFreewayComponent();
            FreewayDocument gcFreewayDocument = GetFreewayDocument();

            List<TagIdType> gcModBodyIds = new List<TagIdType>();
            List<TagIdType> gcSourceBodyIds = new List<TagIdType>();

            foreach (TagIdType bodyID in mgcBodyIds)
            {
                int iLumpNum = FIBodyUtility.GetNumberOfLumps(bodyID);
                if (FIBodyUtility.IsSurfaceBody(bodyID) && iLumpNum > 1)
                {
                    // fix for separating lumps in surface bodies
                    // create body creation request to create lumpNum - 1 bodies

                    gcModBodyIds.Add(bodyID);
                    mSeparatedBodyIds.Add(bodyID);
                    bCallRequest = true;
                    mbLumpsSeparated = true;

                    if (1 < iLumpNum)
                    {
                        // create lumpNum - 1 bodies
                        int iCnt = iLumpNum - 1;
                        // Trace: a body with 3 lumps gives iCnt 2, so two creation requests are
                        // queued and mSeparatedBodyIds gains the body id then two new ids. Since
                        // iLumpNum is above 1, iCnt starts at 1 or more and the do-while never
                        // starts from 0.
                        do
                        {
                            FIBodyCreationRequest gcBodyCreation = new FIBodyCreationRequest(gcFreewayDocument, gcFreewayComponent, false);
                            //Want to set the group to the same group as FreewayBody.CreateNewBodyFromLump.  We want to do this incase the input body is empty.  This needs 
                            //to be done after the request is constructed because it doesn't directly expose a settor function to the surface group.
                            FreewayBody srcBody = (FreewayBody)gcFreewayDocument.GetBodyFromTag(bodyID);
                            gcBodyCreation.SetGroup(srcBody.Group);
                            // The empty body is made in the document's name tag database. Its id
                            // goes into the creation request, the list handed to the separation
                            // request and the separated id list.
                            TagIdType bodyIDNew = FIBodyUtility.MakeEmptyBody(GetFreewayDocument().FINameTagDatabase);
                            gcBodyCreation.AddBody(bodyIDNew);
                            gcSourceBodyIds.Add(bodyIDNew);
                            mSeparatedBodyIds.Add(bodyIDNew);
                            QueueRequest(gcBodyCreation);

                            iCnt--;
                        }
                        while (iCnt != 0);
                    }
                }
            }

            // Queued after every creation request, and only when at least one body was split.
            if (bCallRequest)
            {
                FISeparateLumpsRequest separateLumpsMod = new FISeparateLumpsRequest(gcModBodyIds, gcSourceBodyIds, gcFreewayDocument, gcFreewayComponent, false);
                QueueRequest(separateLumpsMod);
            }
        }



        private unsafe void MakeSheetsDoubleSided()
        {
            // Looks only at surface bodies whose kernel body resolves and that the kernel reports
            // as unmodified, and runs the kernel's body check on each.
            foreach (TagIdType bodyId in mgcBodyIds)
            {
                BODY* asmBody = (BODY*)FITagUtil.FIGetBodyFromTag(bodyId);
                if (asmBody != null && FIBodyUtility.IsSurfaceBody(bodyId) && !AcisApi.IsBodyModified(asmBody))
                {
                    AcisApi.IsBodyValid(asmBody);
                }
            }
        }




        /// <summary>
        /// When true, the before delta is kept from the first PreExecute instead of being retaken
        /// on each call.
        /// </summary>
        protected bool mbSMIManagedHistory;
        protected bool mbFirstOperation; // Used for SMI Manager History
        

        /// <summary>
        /// Body ids and bodies are kept in parallel lists but deduplicated separately, so their
        /// positions need not line up.
        /// </summary>
        protected List<TagIdType> mgcBodyIds;
        protected List<FreewayBody> mgcFreewayBodies;
        protected Dictionary<FreewayComponent, FIFreewayFeatureTransaction> mgcFreewayFeatureTransactions;
        /// <summary>
        /// Maps each component owning an added body to that body's ids. Its keys decide which
        /// components get feature transactions, browser refreshes and the Modified flag.
        /// </summary>
        protected Dictionary<FreewayComponent, List<TagIdType>> mgcAffectedComponentBodyIds;
        /// <summary>
        /// Reverse map from body id to owning component, read by RemoveBody and
        /// CreateUnstitchedSurfaceGroups.
        /// </summary>
        protected Dictionary<TagIdType, FreewayComponent> mgcBodyIdComponents;
        protected Dictionary<TagIdType, ProteinMaterial> mgcFaceAppearanceDic;
        /// <summary>
        /// Group, name and kernel body type as they were when each body was added.
        /// </summary>
        protected Dictionary<TagIdType, FreewaySurfaceGroup> mgcBodyToGroupMap;
        protected Dictionary<TagIdType, string> mgcBodyToNameMap;
        protected Dictionary<FreewayBody, int> mgcBodyToTypeMap;
        protected FIFreewayMaterialTransaction mgcMaterialTransaction;

        /// <summary>
        /// Set in PreExecute and PostExecute; mpBefore and mpAfter span the kernel work and feed
        /// TagEntities and CreateASMTransaction.
        /// </summary>
        protected unsafe HISTORY_STREAM* mpHS;
        protected unsafe DELTA_STATE* mpBefore;
        protected unsafe DELTA_STATE* mpAfter;

        /// <summary>
        /// Set by CreateASMTransaction.
        /// </summary>
        protected FIASMMultiBodyTransaction mTransaction;
        protected FIASMMultiBodyTransaction mLastPreviewTransaction;

        protected FIFreewayFeatureTransaction mFeatureTransaction;


        /// <summary>
        /// mbLumpsSeparated is never reset in this class, and Clear empties mSeparatedBodyIds but
        /// leaves the flag.
        /// </summary>
        private bool mbLumpsSeparated;
        private List<TagIdType> mSeparatedBodyIds;

        /// <summary>
        /// Filled by GatherAffectedSurfaceGroups and read by PurgeUnnecessarySurfaceGroups.
        /// </summary>
        protected List<FreewaySurfaceGroup> mgcSurfaceGroups;

    
    }
}
