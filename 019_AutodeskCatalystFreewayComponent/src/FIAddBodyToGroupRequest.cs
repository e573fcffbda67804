/*
 * Moves a body into a surface group at a drop position and makes that change undoable.
 * FIAddBodyToGroupRequest.Execute applies the add to the group right away. It then builds an
 * FIAddBodyToGroupTransaction from the same document, group, body, reference and position. The
 * transaction keeps those references: Redo repeats the same Add call and Undo removes the body
 * from the group. Execute must therefore have done the add before the transaction exists.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIUtility;

using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIAddBodyToGroupRequest : BasicRequest
    {
        FreewaySurfaceGroup mGroup = null;
        FreewayBody mBody = null;
        FreewayBody mReference = null;
        /// <summary>
        /// Passed along with mReference to the group's Add call; it stays None until the
        /// constructor sets it.
        /// </summary>
        BrowserUtil.DropPointPosition mPos = BrowserUtil.DropPointPosition.None;
        FreewayDocument mDocument = null;

        public FIAddBodyToGroupRequest(FreewayDocument gcDoc, FreewaySurfaceGroup gcGroup, FreewayBody gcBody, FreewayBody gcReference,
            BrowserUtil.DropPointPosition gcPos)
        {
            mGroup = gcGroup;
            mBody = gcBody;
            mReference = gcReference;
            mPos = gcPos;
            mDocument = gcDoc;
        }

        public override void Execute(ref FreewayStatus status)
        {
            mGroup.Add(mBody, mReference, mPos);
            // The instance is not assigned to anything here. It carries the request's Preview flag
            // into the FIFreewayTransaction base constructor, so the request and its transaction
            // share the same preview state.
            new FIAddBodyToGroupTransaction(mDocument, mGroup, mBody, mReference, mPos, Preview);
        }
    }

    public class FIAddBodyToGroupTransaction : FIFreewayTransaction
    {
        private FreewaySurfaceGroup mGroup = null;
        private FreewayBody mBody = null;
        private FreewayBody mReference = null;
        BrowserUtil.DropPointPosition mPos = BrowserUtil.DropPointPosition.None;

        public FIAddBodyToGroupTransaction(FreewayDocument gcDocument, FreewaySurfaceGroup gcGroup, FreewayBody gcBody, FreewayBody gcReference,
            BrowserUtil.DropPointPosition gcPos, bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                mGroup = gcGroup;
                mBody = gcBody;
                mReference = gcReference;
                mPos = gcPos;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            // Undo ignores mReference and mPos, because removing needs only the body; Redo passes
            // both again to restore the original placement.
            mGroup.Remove(mBody);
        }

        public override void Redo()
        {
            mGroup.Add(mBody, mReference, mPos);
        }

        //! This function returns the size of the transaction in bytes.
        public override uint Size
        {
            get
            {
                // A fixed figure of 100, the same whatever group or body the transaction holds.
                return 100;
            }
        }
    }
}
