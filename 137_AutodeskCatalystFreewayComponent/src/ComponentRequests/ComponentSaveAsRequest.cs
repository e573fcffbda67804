namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    using Autodesk.Catalyst.Components.Body.Objects;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Framework.Services;
    using Autodesk.Catalyst.Components.Framework.Utilities;
    using Autodesk.Catalyst.Components.Interfaces.Core;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.Interfaces.Types;
    using Autodesk.Catalyst.Components.Materials.Objects;
    using Autodesk.Catalyst.Components.Model.Objects;
    using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
    using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.Components.SketchingRequests;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// SaveAs of a Child component
    /// </summary>
    public class ComponentSaveAsRequest : BaseComponentRequest
    {
        /// <summary>
        /// The pathed object whose ComponentInstance is saved; Execute and DocumentType read its
        /// Object as a ComponentInstance.
        /// </summary>
        private PathedObject mTargetCI;

        private Document mNewlySavedDocument;

        /// <summary>
        /// Holds the result of CloneManager.CloneObjects; Execute requires exactly one entry, the
        /// cloned root component.
        /// </summary>
        private List<IStorageObject> mClonedObjects;


        public ComponentSaveAsRequest(FreewayDocument fwDoc, PathedObject target)
            : base(fwDoc)
        {
            mTargetCI = target;
        }


        public Document NewlySavedDocument
        {
            get
            {
                return mNewlySavedDocument;
            }

        }

        public override void Execute(ref FreewayStatus status)
        {
            // A target that is not a ComponentInstance gives null here and fails at the first
            // member access below.
            ComponentInstance sourceComp = mTargetCI.Object as ComponentInstance;

            // The current DWG database is deactivated before the new document is created and the
            // clone is pasted into it.
            FIDwgUtility.FIDwgUtil.DeactivateCurrentDatabase();

            // Create the document to clone the component into
            RegisteredTypeManager typeManager = Singletons.RegisteredTypeManager;
            // When DocumentType is Guid.Empty (no target or no DocumentService), this lookup is
            // asked for an empty type.
            RegisteredType registeredType = typeManager.Query(this.DocumentType);

            NewDocumentActivationContext newDocContext = new NewDocumentActivationContext(sourceComp.Application);
            // The new document is built through the registered type factory, and later steps cast
            // it to FreewayDocument to paste and add occurrence paths.
            mNewlySavedDocument = registeredType.Factory.Create(registeredType, newDocContext) as Document;

            FreewayDocument fwNewDoc = mNewlySavedDocument as FreewayDocument;

            // Clone the CI into the new document
            List<IStorageObject> sourceRootObjs = new List<IStorageObject>(1);
            // The child definition is cloned, not the instance, so the instance transform must be
            // put back later from the target's path.
            sourceRootObjs.Add(sourceComp.Child);

            CloneManager.Instance.ObjectToClone = sourceRootObjs;
            mClonedObjects = CloneManager.Instance.CloneObjects(true);
            // Anything other than a single cloned root means the clone failed, and the request
            // stops with an exception before the new document is added to the application.
            if ((mClonedObjects == null) || (mClonedObjects.Count != 1))
            {
                throw new Exception("Component SaveAs : Failed to clone the component");
            }
            FreewayComponent clonedRoot = mClonedObjects[0] as FreewayComponent;

            // Pasting must come before InitializeNew so that initialization can link up the pasted
            // root.
            fwNewDoc.PasteRootComponent(clonedRoot);

            // Now that the clone is pasted into the new document,
            // initialize the document to link up anything it needs.
            // Initialize it BEFORE adding it to the document list,
            // otherwise the Document windows won't be
            // created correctly.
            mNewlySavedDocument.InitializeNew(false);
            mNewlySavedDocument.Application.Documents.Add(mNewlySavedDocument, false);

            // After initialization the new document's active 3D sheet holds the root instance that
            // wraps the pasted component.
            ModelSheet3D saveAsSheet = fwNewDoc.ActiveModelSheet as ModelSheet3D;
            FreewayComponentInstance fwInstanceInSaveAsDocument = saveAsSheet.Model.ComponentInstance as FreewayComponentInstance;

            // The name is recorded against the new document's GUID only when the cloned root
            // carries one.
            if (clonedRoot.TCFileName != null)
            {
                FIDwg.FIRealDwg.SaveInventorName(clonedRoot.TCFileName, fwNewDoc.DocumentGuid);
            }

            // Create OccurrencePath instances for all nested components
            // and make block references
            FreewayOccurrencePath fwTargetPath = new FreewayOccurrencePath(mTargetCI);

            // Net transformation of the target along its full occurrence path;
            // UpdateBlockTransformOfPastedInstance receives it but does not use it.
            Matrix3d netTransformation = fwTargetPath.NetTransformation;
            UpdateBlockTransformOfPastedInstance(fwInstanceInSaveAsDocument, netTransformation);

            // Material, look and opacity belong to the source instance, not to the cloned
            // definition, so they are copied over separately.
            ApplyInstanceSpecificInformation(sourceComp as FreewayComponentInstance, fwInstanceInSaveAsDocument, fwNewDoc);
        }

        /// <summary>
        /// Type of document created for the save; subclasses may override it. Returns Guid.Empty
        /// when there is no target object or no DocumentService.
        /// </summary>
        protected virtual Guid DocumentType
        {
            get
            {
                if (mTargetCI == null || mTargetCI.Object == null)
                {
                    return Guid.Empty;
                }

                ComponentInstance targetTypedObject = mTargetCI.Object as ComponentInstance;

                DocumentService docService = targetTypedObject.Application.ServiceManager.GetService(DocumentService.DocumentServiceType) as DocumentService;
                if (docService == null)
                {
                    return Guid.Empty;
                }

                return docService.DefaultDocumentType.GlobalTypeIdentifier;
            }
        }

        /// <summary>
        /// We make a new document for save as and copy the child via "CloneManager",
        /// which make then new instance has the same structure of the source component instance.
        /// Since the real dwg a little bit complex and forget to take care of the pasted dwg,
        /// there are lost some source information of DWG in Save As document when using "CloneManager".
        /// So we need to check whether pasted dwg have loot any information from source dwg and we should
        /// add those information no matter the source dwg has been compared or not.
        /// </summary>
        /// <param name="rootInstance">The root component of save as document</param>
        /// <param name="netTransform">The net transform of all the components related with component instance when create</param>
        private void UpdateBlockTransformOfPastedInstance(ComponentInstance rootInstance, Matrix3d netTransform)
        {
            FreewayOccurrencePath tmpPath = new FreewayOccurrencePath();
            List<FreewayOccurrencePath> occurrenceList = new List<FreewayOccurrencePath>();
            List<FreewayOccurrencePath> allOccurrences = new List<FreewayOccurrencePath>();
            List<ulong> allHandles = new List<ulong>();

            if (rootInstance != null)
            {
                occurrenceList.Clear();
                // Collects into occurrenceList the occurrence paths of the component under the
                // root; AddOccurrencePathAndBlockRef then extends them level by level.
                ComponentUtility.ComponentUtil.RecursivelyFindComponent(rootInstance.Child, rootInstance, tmpPath, occurrenceList);

                AddOccurrencePathAndBlockRef(rootInstance, occurrenceList, allOccurrences, allHandles, new List<FreewayComponent>());
            }
        }

        /// <summary>
        /// Update the solid handle of each body in a clone or model file.
        /// </summary>
        /// <param name="instance">the clone root</param>
        private void UpdateSolidHandleOfBodiesInClonedInstance(ComponentInstance instance)
        {
            FreewayComponent comp = instance.Child as FreewayComponent;

            UpdateSolidHandleOfBodies(comp.Bodies, comp);

            foreach (ComponentInstance refInst in comp.ReferencedComponentInstances)
            {
                UpdateSolidHandleOfBodiesInClonedInstance(refInst);
            }
        }

        /// <summary>
        /// Update the all the solid handle information of the bodies.
        /// </summary>
        /// <param name="bodies"> The bodies in the component </param>
        /// <param name="component"> The component include those bodies </param>
        private void UpdateSolidHandleOfBodies(Bodies bodies, FreewayComponent component)
        {
            FreewayBody fwBody;
            ulong solidHandle;
            foreach (Body body in bodies)
            {
                fwBody = body as FreewayBody;
                if (fwBody != null)
                {
                    // Reset for each body so that a handle from an earlier body is never kept when
                    // the append does not set it.
                    solidHandle = 0;

                    FreewayProviderInformationForBody fpibody = fwBody.ProviderInformation as FreewayProviderInformationForBody;

                    // Each body is appended to its component's block, with surface bodies flagged,
                    // and the handle returned becomes the body's SolidHandle.
                    FIDwg.FIRealDwg.AppendBodyToBlock(fpibody.mBodyID, component.BlockHandle, ref solidHandle, FIBodyUtility.IsSurfaceBody(fpibody.mBodyID));

                    fpibody.SolidHandle = solidHandle;
                }
            }
        }

        /// <summary>
        /// Walks the cloned component tree depth first. Every path in occurrenceList gets
        /// componentInst pushed on entry, and each child's push is popped after it returns, so the
        /// lists stay balanced.
        /// </summary>
        private void AddOccurrencePathAndBlockRef(
            ComponentInstance componentInst,
            List<FreewayOccurrencePath> occurrenceList,
            List<FreewayOccurrencePath> allOccurences,
            List<ulong> allHandles,
            List<FreewayComponent> alreadyUpdated)
        {
            ulong blockRefHandleData = 0;
            FreewayComponent comp = componentInst.Child as FreewayComponent;
            if (comp == null)
            {
                return;
            }

            // A component definition can be referenced by several instances; its bodies are
            // appended to its block only once.
            if (!alreadyUpdated.Contains(comp))
            {
                UpdateSolidHandleOfBodies(comp.Bodies, comp);

                // We do not need to create another block in DWG.
                // The dwg have already naturally saved the real block inside.
                // We do not need to attention for the orginal block when save as.
                alreadyUpdated.Add(comp);
            }

            // Looked up again on every call so that the root instance can be told apart from
            // nested instances.
            ModelSheet3D saveAsSheet = (this.NewlySavedDocument as FreewayDocument).ActiveModelSheet as ModelSheet3D;
            FreewayComponentInstance saveAsRootInst = saveAsSheet.Model.ComponentInstance as FreewayComponentInstance;

            foreach (FreewayOccurrencePath path in occurrenceList)
            {
                // The root already has its block, so its path is only extended; every other
                // instance gets a new block reference.
                if (saveAsRootInst == componentInst)
                {
                    path.Push(componentInst);

                    // We do not need to create a DWG block for root block.
                    // The root block have already created. Just used by FreewayDocument::Save.
                }
                else
                {
                    // The reference points at the component's definition block, and its handle is
                    // written to blockRefHandleData.
                    FIDwgUtil.CreateDwgBlockReference(comp.BlockHandle, ref blockRefHandleData);
                    path.Push(componentInst);
                    // A separate copy is stored because path keeps changing through later Push and
                    // Pop calls.
                    FreewayOccurrencePath newOcc = new FreewayOccurrencePath(path as PathedObject) as FreewayOccurrencePath;

                    // Just compose a new FreewayOccurrencePath to fix some problem about the "Find" of occurrence path.
                    // The find process may not be able to distinguish the real dwg entity even if the path length are diff.
                    // Do not recommend to do that before fix the "Find" of occurrence path.
                    // But we must do it for patch the refine bugs.
                    (this.NewlySavedDocument as FreewayDocument).AddOccurrencePath(newOcc, blockRefHandleData);
                    allOccurences.Add(newOcc);
                    allHandles.Add(blockRefHandleData);

                    // The block reference takes the accumulated transform of the full path, so
                    // nested placement matches the source.
                    FIDwg.FIRealDwg.SetDWGBlockTransform(blockRefHandleData, newOcc.NetTransformation);
                }
            }

            // Recursion happens only for instances whose child is a FreewayComponent, and the Pop
            // runs only for those, balancing the Push made at the start of the child's call.
            foreach (ComponentInstance sourceComponentInst in comp.ReferencedComponentInstances)
            {
                if (sourceComponentInst.Child is FreewayComponent)
                {
                    AddOccurrencePathAndBlockRef(sourceComponentInst, occurrenceList, allOccurences, allHandles, alreadyUpdated);

                    foreach (FreewayOccurrencePath path in occurrenceList)
                    {
                        path.Pop();
                    }
                }
            }
        }

        private void ApplyInstanceSpecificInformation(FreewayComponentInstance sourceComp, FreewayComponentInstance rootInstance, FreewayDocument saveAsDocument)
        {
            // Only a named material is mapped, through the library, to the new document's own
            // copy; unnamed or unknown materials are left unset.
            if (sourceComp.Material != null && !string.IsNullOrEmpty(sourceComp.Material.InternalName))
            {
                Autodesk.Catalyst.Components.Interfaces.Core.Material mat = sourceComp.Material;
                MaterialDefinition matDef = MaterialLibrary.Instance.MaterialDefinitions.Find(mat.InternalName);
                if (matDef != null)
                {
                    // deal with the document level materials properly
                    rootInstance.Material = matDef.GetMaterialForDocument(saveAsDocument);
                }
            }

            if (sourceComp.ProteinMaterial != null)
            {
                // The asset is looked up again in the save-as document so the root refers to a
                // material owned by that document.
                rootInstance.ProteinMaterial = saveAsDocument.GetProteinMaterial(sourceComp.ProteinMaterial.AssetDefinitionName, sourceComp.ProteinMaterial.AssetInstance);
            }
            rootInstance.MaterialResolution = sourceComp.MaterialResolution;
            rootInstance.ProteinMaterialResolution = sourceComp.ProteinMaterialResolution;
            rootInstance.Opacity = sourceComp.Opacity;
        }
    }
}
