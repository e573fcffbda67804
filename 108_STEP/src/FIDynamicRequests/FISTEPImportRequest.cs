using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FITranslatorUtility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIDynamicRequests
{
    /// <summary>
    /// Reads a STEP file (*.stp, *.step) into a component of a document: opened as
    /// the document's root component, or inserted under the target node of the document being edited.
    /// </summary>
    public class FISTEPImportRequest : BasicRequest
    {
        private FreewayDocument mDocument;
        private FreewayComponent mComponent;
        private String mFileName;
        private Boolean mIsInsertComponent;
        private PathedObject mTargetComponentNode = null;
        private FreewayComponentInstance mInsertedComponentInstance = null;

        public FISTEPImportRequest(FreewayDocument document, FreewayComponent component, String fileName, Boolean isInsertComponent)
        {
            mDocument = document;
            mComponent = component;
            mFileName = fileName;
            mIsInsertComponent = isInsertComponent;
        }

        /// <summary>The node the inserted component is placed under; null until set.</summary>
        public void SetTargetComponentNode(PathedObject node)
        {
            mTargetComponentNode = node;
        }

        /// <summary>The instance an insert placed; null when nothing was inserted.</summary>
        public FreewayComponentInstance GetInsertedComponentInstance()
        {
            return mInsertedComponentInstance;
        }

        public override void Execute(ref FreewayStatus status)
        {
            // As 045's requests: the kernel's translator reads the file into its model, which then
            // goes into the component (or a new component placed under the target node). A file
            // the kernel cannot read leaves the component as it is and fails the status.
            IntPtr model = FTModelTranslator.ReadFile(mFileName, "STEP");
            if (model == IntPtr.Zero)
            {
                status.AddStatusCode(new FreewayErrorCode(FreewayStatusCodes.FWY_ERROR_TRANSLATOR_UNKNOWN_FAILURE));
                return;
            }
            mInsertedComponentInstance = FTModelTranslator.PopulateComponent(model, mDocument, mComponent, mIsInsertComponent, mTargetComponentNode);
        }
    }
}
