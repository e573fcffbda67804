/*
 * Pastes clipboard clones of component instances into a target component and records undo data for
 * the model and the drawing. Execute turns on DWG undo recording and takes a modeling delta-state
 * snapshot. It then runs the framework paste and places each clone by combining the target's
 * stacked instance transforms with its seed's net transform. Last, it records a body transaction
 * and runs post-processing, which makes one copy transaction per clone and updates favorites after
 * a cut. Seeds and clones are matched by index throughout. mUpdatedCD is shared by the
 * block-reference helpers so that each definition's bodies are appended to its block once per
 * request.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Interfaces.Cloning;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    public class DeepPasteComponentInstancesRequest : PasteClonedObjectsRequest
    {
        #region Member Data

        //For multiple copy paste . May be moved to clipboard request framework.
        protected int m_prePasteComponentsInDoc = 0;
        /// <summary>
        /// Both counts start at the document's component count taken in the constructor; the post
        /// count is refreshed after placement in Execute.
        /// </summary>
        protected int m_postPasteComponentsInDoc = 0;

        /// <summary>
        /// Passed unchanged into the paste container context built for the framework.
        /// </summary>
        private bool mRemoveCopyExtension;

        /// <summary>
        /// Used only as a set of definitions whose bodies have already been appended to their DWG
        /// block.
        /// </summary>
        protected Dictionary<FreewayComponent, FreewayComponent> mUpdatedCD = 
            new Dictionary<FreewayComponent, FreewayComponent>();

        #endregion

        #region Constructor
        public DeepPasteComponentInstancesRequest(FreewayDocument pastedDoc, PathedObject targetInstance, bool removeCopyExtension = false) :
            base(pastedDoc, targetInstance)
        {
            // The container is the target itself if it is a definition, the child definition if it
            // is an instance, and otherwise the document's active component.
            if(PasteTarget.Object is ComponentDefinition)
            {
                mPasteContainer = PasteTarget.Object as ComponentDefinition;
            }
            else if(PasteTarget.Object is ComponentInstance)
            {
                mPasteContainer = (PasteTarget.Object as ComponentInstance).Child;
            }
            else
            {
                mPasteContainer = PastedDocument.ActiveComponent;
            }
            mRemoveCopyExtension = removeCopyExtension;

            // Base number for the copy transactions made in PostProcessClonedPaste.
            m_prePasteComponentsInDoc = pastedDoc.ComponentCount;
            m_postPasteComponentsInDoc = m_prePasteComponentsInDoc;
            
            // Preview is handed to every transaction this request creates.
            Preview = false;                  
        }
        #endregion

        #region Overriden Method
        /**
         * Overriden method to return the PasteContainer object, used by the paste request framework with Transactions.
         */
        protected override PasteContainerContext GetPasteContainerContext()
        {
            // The context carries the chosen container and the copy-extension flag into the
            // framework's paste.
            var pasteActionContext = new PasteContainerComponentContext(mPasteContainer, mRemoveCopyExtension);            

            //Always returning the pasteActionContext.
            return pasteActionContext;            
        }

        /**
         * Overrides the execute methods
         */
        public override void Execute(ref FreewayStatus status)
        {
            // Every path out of Execute disables recording again, both on error and after the
            // RealDWG transaction.
            FIDwgUtil.EnableUndoRecording();

            // Get the delta data state before adding or moving
            nint beforeDataState = FIModelingUtil.GetDeltaState(PastedDocument);            

            //Call the overriden function PasteClonedObject
            PasteClonedObjects(ref status);

            // On a failed paste nothing is placed and no transaction is added, but recording is
            // still switched off.
            if (status.IsError())
            {
                FIDwgUtil.DisableUndoRecording();
                return;                
            }

            FreewayOccurrencePath pasteTargetPath = 
                new FreewayOccurrencePath(PasteTarget);
            // Starting value of the product built from the target path's instance transforms.
            Matrix3d targetToParentConcatenatedMatrix = new Matrix3d(true);

            // Each instance's ParentToChildTransform is multiplied on the left, so for instances
            // met as I1 then I2 the result is P2 * P1 * start; entries that are not component
            // instances add nothing.
            foreach (var o in pasteTargetPath.ToArray())
            {
                if (o is ComponentInstance)
                {
                    Matrix3d thisToParent = (o as ComponentInstance).ParentToChildTransform;
                    targetToParentConcatenatedMatrix = thisToParent * targetToParentConcatenatedMatrix;
                }
            }
            
            int i = 0;
            foreach(var o in FreewayClipboard.SeedObjects)
            {
                var currentObj = o.Object;                
                FreewayOccurrencePath currOccPath = new FreewayOccurrencePath(o);

                // Net transform of the seed along its own occurrence path, later left-multiplied
                // by the target matrix and assigned as the clone's ChildToParentTransform.
                Matrix3d originalNetXform = currOccPath.NetTransformation;
                
                // Elements 3, 7 and 11 are read as the translation part; the point minus the
                // origin gives that same offset as a vector, which is written back with
                // setTranslation.
                Point3d originalOrigin = new Point3d(originalNetXform[3], originalNetXform[7], originalNetXform[11]);
                Vector3d zeroPosition = originalOrigin - Point3d.kOrigin;
                originalNetXform.setTranslation(zeroPosition);

                //Concatenate to the input root matrix
                Matrix3d transformationMatrix = targetToParentConcatenatedMatrix * originalNetXform;                
                (FreewayClipboard.ClonedObjects[i] as ComponentInstance).ChildToParentTransform = transformationMatrix;
                
                // The counter is the index into ClonedObjects, so clone i must be a
                // ComponentInstance made from seed i.
                i++;                
            }

            // Create model transactions
            AddASMBodyTransaction(beforeDataState);

            // Taken after the paste so the number of added components is the difference from the
            // pre-paste count.
            m_postPasteComponentsInDoc = PastedDocument.ComponentCount;            

            PostProcessClonedPaste(ref status);

            /////Add the RealDWG undo/redo transaction
            FIRealDWGTransaction realDWGTransaction = new FIRealDWGTransaction(PastedDocument, Preview);
            // The RealDWG transaction is built while recording is still on, and recording is
            // turned off only afterward.
            FIDwgUtil.DisableUndoRecording();

        }

        /// <summary>
        /// Records a model transaction only when exactly one clone was pasted and it is a
        /// ComponentInstance, returning false otherwise; it gathers the bodies and IDs under that
        /// instance and pairs the given before state with a fresh after state. Execute ignores the
        /// result.
        /// </summary>
        private bool AddASMBodyTransaction(nint beforeState)
        {            
            if (PastedClonedObjects.Count != 1)
            {
                return false;
            }
            ComponentInstance instance = PastedClonedObjects[0] as ComponentInstance;
            if (instance == null)
            {
                return false;
            }
            
            // Find bodies ids in children
            List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> bodyIDs = 
                new List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>();
            List<FreewayBody> bodies = new List<FreewayBody>();
            ComponentUtil.RecursivelyCollectAllBodiesAndIDs(instance, ref bodies, ref bodyIDs);

            // Save the current design data state
            nint afterState = FIModelingUtil.GetDeltaState(PastedDocument);

            // Add transaction
            FIASMMultiBodyTransaction asmTransaction =
                new FIASMMultiBodyTransaction(PastedDocument.Application.TransactionManager, 
                PastedDocument, 
                bodyIDs, 
                bodies, 
                beforeState, 
                afterState, 
                false, 
                false);

            return true;
        }

        /**
        * Overrides the PostProcessClonedPaste method of the Clipboard framework.
        */
        protected override void PostProcessClonedPaste(ref FreewayStatus status)
        {
            // Starting at 1 gives the k-th clone the number prePaste + k; with 5 components before
            // and two clones, they get 6 and 7.
            int pos = 1;
            
            //Update the OccurenceList in FreewayTransaction.DrawingDocument.
            foreach (IStorageObject clonedObj in FreewayClipboard.ClonedObjects)
            {                
                ComponentInstance cloneInst = clonedObj as ComponentInstance;
                CopyInstanceTransaction copyInstanceTransaction = new CopyInstanceTransaction(PastedDocument, 
                                                mPasteContainer as FreewayComponent, 
                                                cloneInst, m_prePasteComponentsInDoc, 
                                                m_prePasteComponentsInDoc + pos, Preview);
                ++pos;
            }

            // Favorites are updated before the base post-processing runs.
            UpdateFavourites();

            base.PostProcessClonedPaste(ref status);
        }

        /**
         * Adding favorites and cut paste within transactions to be done here
         */
        private void UpdateFavourites()
        {
            //Favorites
            if (!FreewayClipboard.IsCut)
            {
                // Favorites are carried over only for a cut; a copy leaves them as they are.
                return;
            }

            // Index into ClonedObjects kept in step with SeedObjects.
            int pos = 0;

            foreach (var o in FreewayClipboard.SeedObjects)
            {
                List<FreewayFavorites> favorites = new List<FreewayFavorites>();
                // Collects every favorites group that holds the seed.
                PastedDocument.Favorites.GetContainingFavourites((o.Object as IStorageObject), ref favorites);
                if (favorites.Count > 0)
                {
                    IStorageObject instance = FreewayClipboard.ClonedObjects[pos];
                    foreach (FreewayFavorites favs in favorites)
                    {
                        // The clone joins each such group and a transaction records its drop at
                        // the tail.
                        favs.Add(instance as IFreewayBrowserObject);
                        DropOrReorderInFavoritesTransaction transaction = new DropOrReorderInFavoritesTransaction(
                            PastedDocument, false, instance as IFreewayBrowserObject, null, null, favs, null,
                            BrowserUtil.DropPointPosition.Tail);
                    }
                }
                pos++;
            }
        }

        /// <summary>
        /// Acts only for a non-null instance that is one of this request's pasted clones. It finds
        /// every occurrence of the paste container under the active model's root instance. It then
        /// creates block references for the instance and its lightweight descendants at each
        /// occurrence, and wraps the new paths and handles in an undo transaction.
        /// </summary>
        public void UpdateBlockTransformOfPastedInstance(ComponentInstance pastedInstance
                                            , Matrix3d netTransform)
        {
            if (pastedInstance != null)
            {
                if (PastedClonedObjects.Contains(pastedInstance))
                {
                    ModelSheet3D activeModelSheet = PastedDocument.ActiveModelSheet as ModelSheet3D;
                    // Root of the search for every place the paste container definition occurs.
                    ComponentInstance rootComponent = activeModelSheet.Model.ComponentInstance;
                    FreewayOccurrencePath rootOccurencePath
                        = new FreewayOccurrencePath();
                    List<FreewayOccurrencePath> occList = new List<FreewayOccurrencePath>();
                    // occList receives one occurrence path per place the container appears; these
                    // paths are pushed and popped in place by AddOccurrencePathAndBlockRef.
                    ComponentUtil.RecursivelyFindComponent(mPasteContainer as ComponentDefinition, rootComponent, rootOccurencePath, occList);
                    
                    // Start Drawing document transaction
                    FIDwgUtil.EnableUndoRecording();

                    // Populate occurence list and handle list with the correct information
                    List<FreewayOccurrencePath> occurenceList = new List<FreewayOccurrencePath>();
                    List<ulong> blockHandleList = new List<ulong>();

                    // Fills the two lists in step, so handle k belongs to path k, which the undo
                    // transaction relies on.
                    AddOccurrencePathAndBlockRef(pastedInstance, occList, occurenceList, blockHandleList);

                    UpdateOccPathHandleTransaction occPathHandleTransaction = new UpdateOccPathHandleTransaction(PastedDocument,
                        pastedInstance, occurenceList, blockHandleList);
                    // The transaction is made with preview off and then given this request's
                    // Preview value.
                    occPathHandleTransaction.Preview = Preview;

                    // End realdwg transaction
                    FIRealDWGTransaction realDWGTransaction = new FIRealDWGTransaction(PastedDocument, Preview);
                    FIDwgUtil.DisableUndoRecording();
                }
            }
        }

        /// <summary>
        /// Walks a clone's definition tree and appends bodies to blocks once per definition, though
        /// the recursion still descends into children of a definition that was already handled.
        /// </summary>
        private void UpdateSolidHandleOfBodiesInClonedInstance(ComponentInstance instance)
        {
            FreewayComponent currCD = instance.Child as FreewayComponent;

            if (!mUpdatedCD.ContainsKey(currCD))
            {
                UpdateSolidHandleOfBodies(currCD.Bodies, currCD);
                mUpdatedCD.Add(currCD, currCD);
            }

            foreach (var child in currCD.ReferencedComponentInstances)
            {
                UpdateSolidHandleOfBodiesInClonedInstance(child);
            }
        }

        /// <summary>
        /// For each FreewayBody, appends its modeling body to the component's DWG block, passing
        /// whether it is a surface body, and stores the returned solid handle. Bodies of other
        /// types are skipped.
        /// </summary>
        private void UpdateSolidHandleOfBodies(Bodies bodies, FreewayComponent component)
        {
            foreach (Body body in bodies)
            {
                FreewayBody freewayBody = body as FreewayBody;
                if(freewayBody != null)
                {
                    // Filled by AppendBodyToBlock through the ref argument.
                    ulong newSolidHandle = 0;
                    FreewayProviderInformationForBody providerInfo
                                = freewayBody.ProviderInformation as FreewayProviderInformationForBody;

                    Autodesk.Catalyst.Freeway.Components.FIDwg.FIRealDwg.AppendBodyToBlock(providerInfo.mBodyID,
                        component.BlockHandle, ref newSolidHandle, FIBodyUtil.FIBodyUtility.IsSurfaceBody(providerInfo.mBodyID));

                    providerInfo.SolidHandle = newSolidHandle;
                }
            }
        }

        /// <summary>
        /// For every path in occurrenceList, pushes componentInst, stores a path built from the
        /// result, creates a block reference to the definition's block, registers it on the
        /// document and sets its transform to the path's net transformation. It then recurses into
        /// children that have a FreewayComponent definition. On return each path in occurrenceList
        /// still ends with componentInst, and the caller pops it.
        /// </summary>
        protected void AddOccurrencePathAndBlockRef(ComponentInstance componentInst, List<FreewayOccurrencePath> occurrenceList,
            List<FreewayOccurrencePath> allOccurences, List<ulong> allHandles)
        {
            ulong blockReferenceHandle = 0;
            FreewayComponent instanceAsFreewayComponent = componentInst.Child as FreewayComponent;
            // Returns before anything is pushed, so the caller must not pop for this instance.
            if (instanceAsFreewayComponent == null)
                return;

            // Bodies go into the definition's block before any reference to that block is created.
            if (!mUpdatedCD.ContainsKey(instanceAsFreewayComponent))
            {
                UpdateSolidHandleOfBodies(instanceAsFreewayComponent.Bodies, instanceAsFreewayComponent);
                mUpdatedCD.Add(instanceAsFreewayComponent, instanceAsFreewayComponent);
            }

            foreach (var currOccPath in occurrenceList)
            {
                // A new block reference is made per occurrence; its handle overwrites the previous
                // one in blockReferenceHandle.
                FIDwgUtil.CreateDwgBlockReference(instanceAsFreewayComponent.BlockHandle, ref blockReferenceHandle);

                
                // Push changes the caller's path; the stored path is built from it so later pops
                // leave the stored one unchanged.
                currOccPath.Push(componentInst);
                FreewayOccurrencePath occPath = new FreewayOccurrencePath(currOccPath);

                PastedDocument.AddOccurrencePath(occPath, blockReferenceHandle);
                allOccurences.Add(occPath);
                allHandles.Add(blockReferenceHandle);
                Autodesk.Catalyst.Freeway.Components.FIDwg.FIRealDwg.SetDWGBlockTransform(blockReferenceHandle, occPath.NetTransformation);
            }

            // Recurse through childs
            foreach (var child in instanceAsFreewayComponent.ReferencedComponentInstances)
            {
                // Only for lightweight instances, which have occurrences.
                if (child.Child is FreewayComponent)
                {
                    // Children without a definition are skipped, and so is the Pop loop for
                    // them, as nothing was pushed.
                    AddOccurrencePathAndBlockRef(child, occurrenceList, allOccurences, allHandles);
                    // Removes the child the recursive call pushed, so each sibling starts from the
                    // same prefix.
                    foreach (var currOccPath in occurrenceList)
                    {
                        currOccPath.Pop();
                    }
                }
            }

            return;
        }

        #endregion
    }
}
