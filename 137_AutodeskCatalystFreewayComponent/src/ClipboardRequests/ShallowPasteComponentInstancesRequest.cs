namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    using System.Collections.Generic;

    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
    using Autodesk.Catalyst.Freeway.Components.FIDwg;
    using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
    using Autodesk.Catalyst.Freeway.Components.FITransaction;
    using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
    using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using Autodesk.Catalyst.Freeway.PlugIns.Utils;

    using PathedObject = Autodesk.Catalyst.Components.Core.Utility.PathedObject;

    /// <summary>
    /// This request is used for pasting a component instance.It should paste one level
    /// </summary>
    ///
    public class ShallowPasteComponentInstancesRequest : PasteObjectsRequest
    {
        /// <summary>
        /// AT_TARGET and AFTER_TARGET create the instance under the paste target; any other
        /// position creates it under the target's parent.
        /// </summary>
        private BrowserUtil.DropPointPosition mDropPosition = BrowserUtil.DropPointPosition.AT_TARGET;

        private List<ComponentInstance> mPastedCompInstances = new List<ComponentInstance>();

        /// <summary>
        /// Creates a request for pasting component instance one level deep
        /// </summary>
        /// <param name="pastedDoc">Document in which component needs to be saved</param>
        /// <param name="targetInstance">the component to which the component is being pasted</param>
        /// <param name="preview">whether preview is being shown during copy/paste(drag drop)e</param>
        /// <param name="pos">Position to be pasted at</param>
        public ShallowPasteComponentInstancesRequest(
            FreewayDocument pastedDoc,
            PathedObject targetInstance,
            bool preview, BrowserUtil.DropPointPosition pos)
            : base(pastedDoc, targetInstance)
        {
            this.Preview = preview;
            this.mDropPosition = pos;
        }

        /// <summary>
        /// Creates a request for pasting component instance one level deep
        /// </summary>
        /// <param name="pastedDoc">Document in which component needs to be saved</param>
        /// <param name="targetInstance">the component to which the component is being pasted</param>
        /// <param name="preview">whether preview is being shown during copy/paste(drag drop)e</param>
        public ShallowPasteComponentInstancesRequest(
            FreewayDocument pastedDoc,
            PathedObject targetInstance,
            bool preview)
            : base(pastedDoc, targetInstance)
        {
            this.Preview = preview;
        }

        protected ComponentInstance TargetCompInstance
        {
            get { return PasteTarget.Object as ComponentInstance; }
        }

        protected ComponentDefinition TargetCompDef
        {
            // Throws if the paste target is not a ComponentInstance, because TargetCompInstance is
            // then null.
            get { return TargetCompInstance.Child; }
        }

        /// <summary>
        ///  Returns the ComponentInstance that was added to the document by this request.
        /// </summary>
        public List<ComponentInstance> PastedComponentInstances
        {
            get { return mPastedCompInstances; }
        }

        /// <summary>
        /// Executes the paste of the component instance one level deep
        /// </summary>
        /// <param name="status">error status of the component</param>
        public override void Execute(ref FreewayStatus status)
        {
            //Check if there are any insances in clipboard, then proceed.
            if (FreewayClipboard.SeedObjects.Count == 0)
            {
                status.AddStatusCode(new FreewayErrorCode(Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties.FreewayStatusCodes.FWY_ERROR_NO_OBJ_TO_PASTE));
                return;
            }

            FreewayDocument doc = PastedDocument;

            ModelSheet3D activeModelSheet = doc.ActiveModelSheet as ModelSheet3D;
            ComponentInstance rootInstance = activeModelSheet.Model.ComponentInstance;

            // Clearing first means PastedComponentInstances holds only this run's results, which
            // UpdateBlockTransformOfPastedInstance relies on.
            mPastedCompInstances.Clear();

            foreach (PathedObject PathedObject in FreewayClipboard.SeedObjects)
            {
                ComponentInstance sourceComp = PathedObject.Object as ComponentInstance;

                // Clipboard entries that are not component instances are skipped without an error.
                if (sourceComp == null)
                {
                    continue;
                }

                ComponentInstance newInst = null;

                if (mDropPosition == BrowserUtil.DropPointPosition.AT_TARGET || mDropPosition == BrowserUtil.DropPointPosition.AFTER_TARGET)
                {
                    // Create the new instance
                    newInst = doc.CreateNewInstance(PasteTarget, PathedObject, ref status);
                }
                else
                {
                    // For the other drop positions the new instance is created under the target's
                    // parent, and the target is passed on as the position reference.
                    PathedObject pathedObj = ComponentPasteUtil.ExtractParentOfComponentInstance(PasteTarget);
                    // Create the new instance
                    newInst = doc.CreateNewInstance(pathedObj, PathedObject, PasteTarget, mDropPosition, ref status);
                }

                // The first failure stops the loop; instances already pasted, and their
                // transactions, stay in place.
                if (status.IsError())
                {
                    return;
                }

                //Add it in the same favourites folders
                List<FreewayFavorites> containingFavFolders = new List<FreewayFavorites>();
                doc.Favorites.GetContainingFavourites(PathedObject.Object as IStorageObject, ref containingFavFolders);
                if (containingFavFolders.Count > 0)
                {
                    foreach (FreewayFavorites favFolderVal in containingFavFolders)
                    {
                        favFolderVal.Add(newInst as IFreewayBrowserObject);
                        // One favorites transaction is recorded for each folder, so undo takes the
                        // copy out of each folder on its own.
                        new DropOrReorderInFavoritesTransaction(doc, false, newInst as IFreewayBrowserObject, null, null, favFolderVal, null, BrowserUtil.DropPointPosition.AT_TARGET);
                    }
                }

                if (newInst != null)
                {
                    // Material and opacity are copied from the source here, since they are per
                    // instance and not part of the definition.
                    ApplyInstanceSpecificInformation(sourceComp as FreewayComponentInstance, newInst as FreewayComponentInstance, doc);
                    //Copy Instance transaction should be created irrespective of succcess or failure of the paste as in either of them there will be atleast one change
                    new CopyInstanceTransaction(doc, newInst.Parent, newInst, doc.ComponentCount, doc.ComponentCount, Preview, this.mDropPosition, PasteTarget.Object as ComponentInstance);
                    mPastedCompInstances.Add(newInst);
                }
            }
        }

        /// <summary>
        /// Applies the instance specific data to the pasted componetn instance
        /// </summary>
        /// <param name="sourceComp">Original component instance</param>
        /// <param name="rootInstance">Pasted Component instance</param>
        /// <param name="saveAsDocument">Pasted document</param>
        private void ApplyInstanceSpecificInformation(
            FreewayComponentInstance sourceComp,
            FreewayComponentInstance rootInstance,
            FreewayDocument saveAsDocument)
        {
            // Materials are matched by internal name in the shared library and then mapped into
            // the target document; if no match is found, the pasted instance keeps its own
            // material.
            if (sourceComp.Material != null && !string.IsNullOrEmpty(sourceComp.Material.InternalName))
            {
                var srcMaterial = sourceComp.Material;
                var cmptMatDefn = Autodesk.Catalyst.Components.Materials.Objects.MaterialLibrary.Instance.MaterialDefinitions.Find(srcMaterial.InternalName);
                if (cmptMatDefn != null)
                {
                    rootInstance.Material = cmptMatDefn.GetMaterialForDocument(saveAsDocument);
                }
            }

            if (sourceComp.ProteinMaterial != null)
            {
                rootInstance.ProteinMaterial = saveAsDocument.GetProteinMaterial(sourceComp.ProteinMaterial.AssetDefinitionName, sourceComp.ProteinMaterial.AssetInstance);
            }

            rootInstance.MaterialResolution = sourceComp.MaterialResolution;
            rootInstance.ProteinMaterialResolution = sourceComp.ProteinMaterialResolution;
            rootInstance.Opacity = sourceComp.Opacity;
        }

        /// <summary>
        /// Updates the block transform of the pasted instance to adhere to the occurance location
        /// </summary>
        public void UpdateBlockTransformOfPastedInstance(ComponentInstance pastedInstance, Matrix3d netTransform)
        {
            // Only instances pasted by the latest Execute are handled; for any other instance this
            // does nothing.
            if (mPastedCompInstances.Contains(pastedInstance))
            {
                ModelSheet3D activeModelSheet = PastedDocument.ActiveModelSheet as ModelSheet3D;
                ComponentInstance rootInstance = activeModelSheet.Model.ComponentInstance;

                FreewayOccurrencePath buildingPath = new FreewayOccurrencePath();
                List<FreewayOccurrencePath> occurrenceList = new List<FreewayOccurrencePath>();
                // Gathers every occurrence path from the model root to the target definition, so
                // the pasted instance gets one block reference per occurrence.
                ComponentUtil.RecursivelyFindComponent(TargetCompInstance.Child, rootInstance, buildingPath, occurrenceList);

                // The DWG changes made between enable and disable are recorded, and
                // FIRealDWGTransaction adds them to the undo stack.
                FIDwgUtil.EnableUndoRecording();

                //Occurence path list is used for the transaction only.
                List<FreewayOccurrencePath> allOccurences = new List<FreewayOccurrencePath>();
                List<ulong> allHandles = new List<ulong>();
                // allOccurences and allHandles are filled in matching order, so each index pairs a
                // path with its block handle.
                this.AddOccurrencePathAndBlockRef(pastedInstance, occurrenceList, allOccurences, allHandles);
                new UpdateOccPathHandleTransaction(this.PastedDocument, pastedInstance, allOccurences, allHandles);

                var transaction = new FIRealDWGTransaction(this.PastedDocument, false);

                FIDwgUtil.DisableUndoRecording();
            }
        }

        /// <summary>
        /// Manages the addition of DWG block while pasting one component instance.
        /// </summary>
        /// <param name="componentInst">The component instance</param>
        /// <param name="occurrenceList">The occurance Path list</param>
        /// <param name="allOccurences">The all occurance list</param>
        /// <param name="allHandles">All handles</param>
        private void AddOccurrencePathAndBlockRef(ComponentInstance componentInst, List<FreewayOccurrencePath> occurrenceList, List<FreewayOccurrencePath> allOccurences, List<ulong> allHandles)
        {
            ulong blockHandle = 0;
            FreewayComponent comp = componentInst.Child as FreewayComponent;

            if (comp == null)
            {
                return;
            }

            foreach (FreewayOccurrencePath occurPath in occurrenceList)
            {
                FIDwgUtil.CreateDwgBlockReference(comp.BlockHandle, ref blockHandle);
                // Push changes the shared path in place; it is undone by the Pop loop below after
                // each referenced instance.
                occurPath.Push(componentInst);
                // A copy is made so the stored path does not change when the shared path is later
                // pushed or popped.
                FreewayOccurrencePath newPath = new FreewayOccurrencePath(occurPath);
                PastedDocument.AddOccurrencePath(newPath, blockHandle);

                allOccurences.Add(newPath);
                allHandles.Add(blockHandle);

                // The block is placed using the full transform along the occurrence path, from the
                // root down to this instance.
                FIRealDwg.SetDWGBlockTransform(blockHandle, newPath.NetTransformation);
            }

            ////Check for references and if present recursively enter it and add its occurrence too.

            foreach (ComponentInstance refInst in comp.ReferencedComponentInstances)
            {
                if (refInst.Child is FreewayComponent)
                {
                    this.AddOccurrencePathAndBlockRef(refInst, occurrenceList, allOccurences, allHandles);

                    // Pops once for each path after every referenced instance that was pushed.
                    foreach (FreewayOccurrencePath occurPath in occurrenceList)
                    {
                        occurPath.Pop();
                    }
                }
            }
        }
    }
}
