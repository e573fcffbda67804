/*
 * Creates a new component under a target instance, positions it with a child-to-parent transform
 * and optionally renames it. It then mirrors the result into DWG: one block for the component
 * definition, and one block reference for each occurrence path collected for that definition under
 * the active sheet's root instance. The DWG work runs while DWG undo recording is enabled, and
 * Execute ends by constructing an AddComponentInstanceTransaction and an FIRealDWGTransaction.
 * ComponentName only takes effect if it is set before Execute, and CreatedComponentInstance stays
 * null until Execute runs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

// Catalyst References
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body;
using Autodesk.Catalyst.Components.Body.Objects;
using AcComponents = Autodesk.Catalyst.Components.Framework;

// Freeway References
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;
using Autodesk.Catalyst.Freeway.Components.FIDwgUtility;
using Autodesk.Catalyst.Freeway.Components.FIDwg;

namespace Autodesk.Catalyst.Freeway.Components.ComponentRequests
{
    public class NewComponentRequest : BaseComponentRequest
    {
        #region Private Data

        private ComponentInstance mTargetComponentInstance;
        private ComponentInstance mCreatedComponentInstance;
        /// <summary>
        /// Stays identity when the PathedObject constructor is used, so the new component is placed
        /// with no offset or rotation relative to its parent.
        /// </summary>
        private Matrix3d mChildToParentXfm = Matrix3d.Identity;
        /// <summary>
        /// Empty means "keep the default name". The ComponentName setter must run before Execute
        /// for the rename to happen.
        /// </summary>
        private string mComponentName = string.Empty;

        #endregion

        #region Constructors

        public NewComponentRequest(FreewayDocument fwDoc, PathedObject targetInstance)
            : base(fwDoc)
        {
            mTargetComponentInstance = targetInstance.Object as ComponentInstance;
        }

        public NewComponentRequest(FreewayDocument fwDoc, ComponentInstance targetComponentInstance, Matrix3d xfm)
            : base(fwDoc)
        {
            mTargetComponentInstance = targetComponentInstance;
            mChildToParentXfm = xfm;
        }

        #endregion

        #region BaseComponentRequest methods/overrides

        /// <summary>
        /// Executes the request
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            // Create the new component instance
            mCreatedComponentInstance = FreewayDocument.CreateNewComponent(mTargetComponentInstance);
            mCreatedComponentInstance.ChildToParentTransform = mChildToParentXfm;

            if (mComponentName != string.Empty)
            {
                (mCreatedComponentInstance.Child as FreewayComponent).FreewayName = mComponentName;
            }

            FIDwgUtil.EnableUndoRecording();
            
            ulong blockHandle = 0; 
            // The suffix is the document's current component count, so a count of 3 gives
            // "ACAD_FREEWAY_COMPONENT_3".
            string name = "ACAD_FREEWAY_COMPONENT_" + (FreewayDocument.ComponentCount);
            // The new block's handle comes back through blockHandle and is kept on the component
            // definition below.
            FIDwgUtil.CreateDwgBlock(ref blockHandle, name);
            FreewayComponent EachComp = mCreatedComponentInstance.Child as FreewayComponent;
            EachComp.BlockHandle = blockHandle;
            ModelSheet3D currSheet3D = (FreewayDocument.ActiveModelSheet as ModelSheet3D);
            ComponentInstance RootCompInstFD = currSheet3D.Model.ComponentInstance;
            FreewayOccurrencePath compToBeAdded = new FreewayOccurrencePath();
            List<FreewayOccurrencePath> outList = new List<FreewayOccurrencePath>();

            // outList collects the occurrence paths that the loop below turns into block
            // references, one per path.
            ComponentUtil.RecursivelyFindComponent(EachComp, RootCompInstFD, compToBeAdded, outList);
            List<ulong> blockref = new List<ulong>();
            foreach (FreewayOccurrencePath eachOccPath in outList)
            {
                // Reset so that each reference gets its own handle. The block's handle is already
                // saved in EachComp.BlockHandle, so reusing this variable loses nothing.
                blockHandle = 0;
                FIDwgUtil.CreateDwgBlockReference(EachComp.BlockHandle, ref blockHandle);
                FreewayDocument.AddOccurrencePath(eachOccPath, blockHandle);

                // Each reference is placed with its own path's net transform, so every occurrence
                // of the definition appears where that path puts it.
                FIDwg.FIRealDwg.SetDWGBlockTransform(blockHandle, eachOccPath.NetTransformation);
                blockref.Add(blockHandle);
            }

            // blockref was filled in the same order as outList, so the handle at each index
            // belongs to the path at that index.
            AddComponentInstanceTransaction AddCompIns = new AddComponentInstanceTransaction(FreewayDocument, mCreatedComponentInstance,outList, blockref);

            FIRealDWGTransaction objModifyTransaction = new FIRealDWGTransaction(FreewayDocument, false);
            FIDwgUtil.DisableUndoRecording();
        }

        /// <summary>
        /// Null until Execute has run.
        /// </summary>
        public ComponentInstance CreatedComponentInstance
        {
            get
            {
                return mCreatedComponentInstance;
            }
        }

        public String ComponentName
        {
            set
            {
                mComponentName = value;
            }
        }

        #endregion

    }
}
