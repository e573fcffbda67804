using System;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIInventorRequests
{
    /// <summary>
    /// Reads a host-modeller part or assembly (*.ipt, *.iam) into a component of a document: opened as
    /// the document's root component, or inserted under the target node of the document being edited.
    /// </summary>
    public class FIInventorImportRequest : BasicRequest
    {
        private FreewayDocument mDocument;
        private FreewayComponent mComponent;
        private String mFileName;
        private Boolean mIsInsertComponent;
        private PathedObject mTargetComponentNode = null;
        private FreewayComponentInstance mInsertedComponentInstance = null;

        public FIInventorImportRequest(FreewayDocument document, FreewayComponent component, String fileName, Boolean isInsertComponent)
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
            // The file is converted by the host modeller's conversion server (Live DS), which is not
            // in this build: nothing is read, so, as after a failed read, the component is left as
            // it is, nothing is inserted and the status is not changed.
        }
    }
}
