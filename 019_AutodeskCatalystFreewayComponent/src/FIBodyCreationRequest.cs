using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIModeling;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    //
    // This base class represents a body creation request. It is used for creation of multiple bodies in a single request as well as the creation of
    // a body without a featurepatch or a multibody feature
    //
    public class FIBodyCreationRequest : FIModificationRequest
    {
        //
        // We will record information here about the new body, and when undo/redo occurs we can restore it to its original form. Keep in mind the body may
        // have been destroyed in between which means it will need to be recreated. Those are not handled here, but in the kernel.
        //
        protected List<TagIdType> mBodyIds;
        /// <summary>
        /// Kernel history stream of the document, captured in PreExecute; used to bracket the delta
        /// states of this request.
        /// </summary>
        protected unsafe HISTORY_STREAM* mpHS;
        /// <summary>
        /// Delta state at the start of the request; null until PreExecute runs, and passed as-is to
        /// the name tag manager.
        /// </summary>
        protected unsafe DELTA_STATE* mpBefore;
        protected unsafe DELTA_STATE* mpAfter;

        protected FIFreewayFeatureTransaction mFeatureTransaction;

        protected FreewaySurfaceGroup mgcSurfaceGroup;

        protected Dictionary<TagIdType, String> mgcLayerEntityMap;

        protected bool mbIsSurface;
        protected bool mbIsCreateFromEmpty;

        protected List<FreewaySurfaceGroup> mgcSurfaceGroupsWithUnstitched;
        protected List<FreewayComponent> mgcComponentsWithUnstitched;

        /// <summary>
        /// The members are set inside try so that if construction throws, the base part is disposed
        /// before the exception escapes, rather than leaking a half-built request.
        /// </summary>
        public unsafe FIBodyCreationRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            bool bIsOkay = false;

            try
            {
                mBodyIds = new List<TagIdType>();
                mpBefore = null;
                mpAfter = null;
                mpHS = null;
                mFeatureTransaction = null;

                mgcSurfaceGroup = null;

                mgcLayerEntityMap = new Dictionary<TagIdType, String>();

                mgcSurfaceGroupsWithUnstitched = new List<FreewaySurfaceGroup>();
                mgcComponentsWithUnstitched = new List<FreewayComponent>();

                bIsOkay = true;
            }
            finally
            {
                if (!bIsOkay)
                {
                    // Only reached when an exception skipped the flag assignment above; normal
                    // construction never disposes here.
                    base.Dispose(true);
                }
            }
        }

        //add a body to the list 
        public void AddBody(TagIdType bodyId)
        {
            // Keeps the list free of duplicates, so adding the same body twice records it once.
            if (!mBodyIds.Contains(bodyId))
            {
                this.mBodyIds.Add(bodyId);
            }
        }

        //remove a body from the list 
        public void RemoveBody(TagIdType bodyId)
        {
            if (mBodyIds.Contains(bodyId))
            {
                this.mBodyIds.Remove(bodyId);
            }
        }

        /// <summary>
        /// Tags entities from the before and after delta states; mpAfter is never assigned in this
        /// class, so it stays null unless a derived class sets it.
        /// </summary>
        public unsafe void TagEntities()
        {
            FINameTagManager pgcTM = null;

            // Get the name tag manager
            using (pgcTM = new FINameTagManager())
            {
                pgcTM.Initialize(base.GetFreewayDocument().FINameTagDatabase, (void*)mpBefore, (void*)mpAfter);
                pgcTM.TagBodyModifyRequest();
            }
        }

        public void SetGroup(FreewaySurfaceGroup group)
        {
            mgcSurfaceGroup = group;
        }
        public void AddLayerEntity(TagIdType bodyID, String LayerName)
        {
            // Dictionary.Add throws ArgumentException if the body already has a layer; remove it
            // first to replace the name.
            mgcLayerEntityMap.Add(bodyID, LayerName);
        }
        public void RemoveLayerEntity(TagIdType bodyID)
        {
            if (mgcLayerEntityMap.ContainsKey(bodyID))
            {
                mgcLayerEntityMap.Remove(bodyID);
            }
        }
        /// <summary>
        /// Returns null when the body has no layer entry, because TryGetValue leaves the out value
        /// at its default.
        /// </summary>
        public String GetLayerName(TagIdType bodyID)
        {
            string layerName = null;
            mgcLayerEntityMap.TryGetValue(bodyID, out layerName);
            return layerName;
        }
        public void RemoveAllLayerEntity()
        {
            mgcLayerEntityMap.Clear();
        }

        // Force bodies in request tob e surface when setting them into the scene. This is used, for example,
        // when importing a solid as surface.
        public void CreateSurface(bool bSurface)
        {
            mbIsSurface = bSurface;
        }

        public void SetCreateFromEmpty(bool bCreating)
        {
            mbIsCreateFromEmpty = bCreating;
        }

        // Starting point of a modify request.
        public override unsafe void PreExecute()
        {
            // Must run before any kernel change of this request: the delta captured here is the
            // point undo returns to.
            void* pHS = base.GetFreewayDocument().ExternalDatabaseInfo.GetHistoryStream();
            mpHS = (HISTORY_STREAM*)pHS;

            // Store pointer to the delta state at the start of this modify request
            mpBefore = Module1.GetHistoryDelta((HISTORY_STREAM*)pHS);
            FINameTagManager.BodyModifyRequestPreExecute();
        }

        // Do the modification, and place the result in status.
        public override void Execute(ref FreewayStatus status)
        {
        }

        // Update the UI for the Request
        public override void UpdateUI(FreewayStatus status)
        {
            // Since we are using the hidden feature approach, we need to update the history browser.
            this.GetFreewayComponent().Features.UpdateBrowser(false);
        }

        public void UpdateFeature()
        {
            PopulateFeatureData();
        }

        public virtual void PopulateFeatureData()
        {

        }

        public bool ValidateAffectedFeatures()
        {
            return true;
        }

        public bool ValidateFeature(int featureId)
        {
            return true;
        }

        // update the dimensions associated with the affected features
        //
        public void UpdateDimension()
        {

        }

        public virtual unsafe Autodesk.Catalyst.Components.Interfaces.Core.Material GetMaterialFromBody(TagIdType bodyId, int* index)
        {
            Autodesk.Catalyst.Components.Interfaces.Core.Material returnMaterial = null;

            // Ids with a non-positive primary part get no lookup and yield null; otherwise a body
            // without its own material falls back to the document default, so a positive id gives
            // a non-null result when a default exists.
            if (bodyId.Primary() > 0)
            {
                //find out the material of the which the body is made
                FreewayDocument gcDocument = this.GetFreewayDocument();

                returnMaterial = FIUtil.GetMaterialFromBody(gcDocument, bodyId);

                if (returnMaterial == null)
                {
                    returnMaterial = FIUtil.GetDefaultMaterial(gcDocument);
                }
            }
            return returnMaterial;
        }

        /// <summary>
        /// Every original body is appended to newBodyIds whether or not it is split. For each
        /// surface body with N lumps, N-1 empty bodies are made, since the original keeps one lump;
        /// for example, 3 lumps give 2 new bodies.
        /// </summary>
        private void SeparateLumpsInSurfaceBodies(
            List<TagIdType> originalBodies, 
            List<TagIdType> newBodyIds)
        {
            // Separate any multi-lump surface bodies into new bodies
            FreewayComponent component = this.GetFreewayComponent();
            FreewayDocument document = this.GetFreewayDocument();
            List<TagIdType> newBodies = new List<TagIdType>();

            // Modify the originally created body if there is more than one lump in it
            List<TagIdType> sourceBodies = new List<TagIdType>();
            // One creation request collects the new empty bodies of all split sources, so a single
            // request is queued however many bodies are split.
            FIBodyCreationRequest currCreationRequest = new FIBodyCreationRequest(document, component, false);
            bool bNeedToSeparate = false;
            foreach (TagIdType origialBodyId in originalBodies)
            {
                int numLumps = FIBodyUtility.GetNumberOfLumps(origialBodyId);
                if (FIBodyUtility.IsSurfaceBody(origialBodyId) && (numLumps > 1))
                {
                    // Create the corresponding number of new bodies for the separated lumps and base them
                    // on the currently created one
                    FreewayBody gcFreewayBody = (FreewayBody)(document.GetBodyFromTag(origialBodyId));
                    sourceBodies.Add(origialBodyId);
                    bNeedToSeparate = true;
                    if (numLumps > 1)
                    {
                        for (int i = numLumps - 1; i > 0; --i)
                        {
                            TagIdType tagNewBody = FIBodyUtility.MakeEmptyBody(this.GetFreewayDocument().FINameTagDatabase);
                            currCreationRequest.AddBody(tagNewBody);
                            // Need to make sure the new body is marked surface
                            currCreationRequest.CreateSurface(true);
                            currCreationRequest.SetCreateFromEmpty(false);
                            if (gcFreewayBody != null)
                            {
                                if (gcFreewayBody.Group != null)
                                {
                                    // The last split body that has a group decides the group of
                                    // the whole shared request, because SetGroup overwrites.
                                    currCreationRequest.SetGroup(gcFreewayBody.Group);
                                }
                            }
                            newBodies.Add(tagNewBody);
                        }
                    }
                }
                newBodyIds.Add(origialBodyId);
            }
            // The creation request is queued before the separate-lumps request so the empty target
            // bodies exist when the lumps are moved into them.
            if (bNeedToSeparate)
            {
                this.QueueRequest(currCreationRequest);
                FISeparateLumpsRequest newSeparateLumpsRequest =
                    new FISeparateLumpsRequest(sourceBodies,
                    newBodies,
                    document,
                    component, false);
                this.QueueRequest(newSeparateLumpsRequest);
            }
        }

        private unsafe void MakeSheetsDoubleSided()
        {
            foreach (TagIdType bodyId in mBodyIds)
            {
                BODY* pBody = (BODY*)FITagUtil.FIGetBodyFromTag(bodyId);

                if (pBody != null && FIBodyUtility.IsSurfaceBody(bodyId))
                {
                    if (false == Module1.IsBodyModified(pBody))
                    {
                        Module1.IsBodyValid(pBody);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the finally block run and dispose the base even after a corrupted-state exception
        /// such as an access violation from native code.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Dispose resources
                if (disposing)
                {
                }
            }
            finally
            {
                // Dispose base
                base.Dispose(disposing);
            }
        }
    }
}
