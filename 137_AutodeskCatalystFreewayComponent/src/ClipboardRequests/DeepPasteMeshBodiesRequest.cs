using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Utilities;
using Autodesk.Catalyst.Components.Interfaces.Body;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Clipboard;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.Components.ClipboardRequests
{
    /// <summary>
    /// The request class to paste the cloned objects into the pasted document
    /// </summary>
    public class DeepPasteMeshBodiesRequest : PasteClonedObjectsRequest
    {
        /// <summary>
        ///  Resulting target component
        /// </summary>
        private FreewayComponent mTargetComponent = null;

        /// <summary>
        /// if copying a body then we need to go back to the original body for dependency
        /// </summary>
        private FreewayMeshBody mTargetBody = null;

        /// <summary>
        /// Intermediate is the default; the two-argument constructor keeps it, so cloned bodies are
        /// not added to the target component there.
        /// </summary>
        private BrowserUtil.DropPointPosition mDropPosition = BrowserUtil.DropPointPosition.DROP_POINT_POSITION_INTERMEDIATE;

        /// <summary>
        /// This map helps during paste cycle for FreewayMeshBody
        /// to get the seed FreewayMeshBody info.
        /// </summary>
        private Dictionary<FreewayMeshBody, PathedObject> copiedVsSeedBodyMap = new Dictionary<FreewayMeshBody, PathedObject>();


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pastedDoc">Pasted document</param>
        /// <param name="target">PathedObject pasting into</param>
        /// <param name="dropPos">Drop position target relation, before, after</param>
        public DeepPasteMeshBodiesRequest(FreewayDocument pastedDoc, PathedObject target, BrowserUtil.DropPointPosition dropPos)
            : base(pastedDoc, target)
        {
            // Needs PasteTarget from the base constructor; the target component stays null unless
            // the target is a component instance.
            ExtractTargets();
            this.mDropPosition = dropPos;

            // this is the magic when target is  component instance sort out the target object to paste into
            if (target.Object is FreewayComponentInstance)
            {
                // Pasting onto an instance actually pastes into the component it refers to.
                this.mPasteContainer = this.mTargetComponent;
            } 
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pastedDoc"></param>
        /// <param name="target"></param>
        public DeepPasteMeshBodiesRequest(FreewayDocument pastedDoc, PathedObject target)
            : base(pastedDoc, target)
        {
            ExtractTargets();
        }

        /// <summary>
        /// Returns null for bodies not in the map rather than throwing.
        /// </summary>
        public PathedObject GetSeedBodyPo(FreewayMeshBody copiedMeshBody)
        {
            if (this.copiedVsSeedBodyMap.ContainsKey(copiedMeshBody))
            {
                return this.copiedVsSeedBodyMap[copiedMeshBody];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Extract the target object from the Pathed Object PasteTarget is set in base class
        /// </summary>
        private void ExtractTargets()
        {
            if (PasteTarget.Object is ComponentInstance)
            {
                mTargetComponent = (PasteTarget.Object as ComponentInstance).Child as FreewayComponent;
            }
        }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="status">FreewayStatus</param>
        public override void Execute(ref FreewayStatus status)
        {
            this.PreProcessBodyClone();

            // This eventually initiates a document clone
            this.PasteClonedObjects(ref status);

            // stop if an error occured
            if (status.IsError())
            {
                return;
            }

            this.PostProcessClonedPaste(ref status);
        }

        /// <summary>
        /// Groups the seed mesh bodies by their owning component before cloning.
        /// Nothing is done while other objects are already queued for cloning.
        /// </summary>
        private void PreProcessBodyClone()
        {
            // Runs only when no other clone is queued, so it does not disturb a clone already
            // under way.
            if (CloneManager.Instance.ObjectToClone.Count != 0)
            {
                return;
            }

            // lets put all the seed objects inside a map
            Dictionary<FreewayComponent, List<FreewayMeshBody>> seedComponentMap = new Dictionary<FreewayComponent, List<FreewayMeshBody>>();
            foreach (PathedObject seedObject in FreewayClipboard.SeedObjects)
            {
                FreewayMeshBody meshBody = seedObject.Object as FreewayMeshBody;
                FreewayComponent component = null;

                // A seed body may sit directly under a component or inside a Bodies collection;
                // for any other owner the component stays null and becoming a dictionary key would
                // throw.
                if (meshBody.Owner is FreewayComponent)
                {
                    component = meshBody.Owner as FreewayComponent;
                }
                else if (meshBody.Owner is Bodies)
                {
                    component = ((meshBody.Owner as Bodies).Owner) as FreewayComponent;
                }

                // This list is replaced by TryGetValue either way; the map groups bodies per
                // component and is local to this method.
                List<FreewayMeshBody> meshBodies = new List<FreewayMeshBody>();
                if (seedComponentMap.TryGetValue(component, out meshBodies))
                {
                    meshBodies.Add(meshBody);
                }
                else
                {
                    meshBodies = new List<FreewayMeshBody>();
                    meshBodies.Add(meshBody);
                    seedComponentMap.Add(component, meshBodies);
                }
            }
        }

        protected override void PostClonePrePasteCallback()
        {
            List<FreewayMeshBody> meshbodies = new List<FreewayMeshBody>();

            foreach (IStorageObject stObj in FreewayClipboard.ClonedObjects)
            {
                StorageObject stGeo = (StorageObject)stObj;
                if (stGeo is FreewayMeshBody)
                {
                    meshbodies.Add(stGeo as FreewayMeshBody);
                }
            }

            base.PostClonePrePasteCallback();
         }

        protected override void PostProcessClonedPaste(ref FreewayStatus status)
        {
            // Undo recording is turned on before the bodies move so the following changes land in
            // the undo queue.
            FIDwgUtil.EnableUndoRecording();

            Dictionary<FreewayMeshBody, FreewaySurfaceGroup> bodySurfaceGroupMap = new Dictionary<FreewayMeshBody, FreewaySurfaceGroup>();

            int seedIndex = 0;
            foreach (IStorageObject stObj in FreewayClipboard.ClonedObjects)
            {
                FreewayMeshBody meshBody = stObj as FreewayMeshBody;

                // The clones come back in the order of the seeds they were made from, so each copy
                // is paired with the seed at its own index.
                if (meshBody != null)
                {
                    this.copiedVsSeedBodyMap.Add(meshBody, FreewayClipboard.SeedObjects[seedIndex]);
                }
                seedIndex++;

                // Bodies are added to the target only for drop positions other than intermediate
                // and top-level node.
                if (meshBody != null && mDropPosition != BrowserUtil.DropPointPosition.DROP_POINT_POSITION_INTERMEDIATE &&
                        mDropPosition != BrowserUtil.DropPointPosition.DROP_POINT_POSITION_ON_TOP_LEVEL_NODE)
                {
                    mTargetComponent.AddMeshBody(meshBody);
                }
            }

            List<IStorageObject> copiedBodyEntities = new List<IStorageObject>();
            // A copy is taken so the transaction keeps its own list even if the clipboard's cloned
            // objects change later.
            copiedBodyEntities.AddRange(FreewayClipboard.ClonedObjects);
            // Constructing the transaction is what records it in the undo queue; the instance
            // itself is not kept.
            if (mTargetComponent != null && mDropPosition != BrowserUtil.DropPointPosition.DROP_POINT_POSITION_INTERMEDIATE &&
                    mDropPosition != BrowserUtil.DropPointPosition.DROP_POINT_POSITION_ON_TOP_LEVEL_NODE)
            {
                new CopyMeshBodyTransaction(PastedDocument, mTargetComponent, copiedBodyEntities);
            }

            base.PostProcessClonedPaste(ref status);

        }
    }

    /// <summary>
    /// Paste the copied body
    /// </summary>
    class CopyMeshBodyTransaction : FreewayTransaction
    {
        private FreewayComponent mPasteContainer;
        private List<IStorageObject> mCopiedBodyEntities = new List<IStorageObject>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="pasteContainer"></param>
        /// <param name="copiedBodyEntities"></param>
        internal CopyMeshBodyTransaction(FreewayDocument doc, FreewayComponent pasteContainer, List<IStorageObject> copiedBodyEntities)
            : base(doc)
        {
            this.mPasteContainer = pasteContainer;
            this.mCopiedBodyEntities = copiedBodyEntities;
        }

        /// <summary>
        /// Undo copied body
        /// </summary>
        public override void Undo()
        {
            // Undo and redo touch only mesh bodies; other cloned objects in the list are ignored.
            foreach (IStorageObject stObj in mCopiedBodyEntities)
            {
                if (stObj is FreewayMeshBody)
                {
                    mPasteContainer.MeshBodies.Remove(stObj as FreewayMeshBody);
                }
            }
        }

        /// <summary>
        /// Redo copied body
        /// </summary>
        public override void Redo()
        {
            foreach (IStorageObject stObj in mCopiedBodyEntities)
            {
                if (stObj is FreewayMeshBody)
                {
                    mPasteContainer.MeshBodies.Add(stObj as FreewayMeshBody);
                }
            }
        }

        /// <summary>
        /// To insert the transaction, overriden from FreewayTransaction
        /// </summary>
        public override uint Size
        {
            get
            {
                // Fixed size reported to the transaction queue regardless of how many bodies were
                // pasted.
                return 100;
            }
        }

    } // end class CopyMeshBodyTransaction
}
