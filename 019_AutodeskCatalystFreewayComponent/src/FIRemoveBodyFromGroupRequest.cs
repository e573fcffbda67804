/*
 * Takes a body out of a surface group and keeps the removal undoable.
 * FIRemoveBodyFromGroupRequest.Execute removes the body from the group at once. It then builds a
 * FIRemoveBodyFromGroupTransaction holding the document, group, body and the request's Preview
 * flag. Redo removes the body again; Undo adds it back with no reference body and position None.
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
    public class FIRemoveBodyFromGroupRequest : BasicRequest
    {
        FreewaySurfaceGroup mGroup = null;
        FreewayBody mBody = null;
        FreewayDocument mDocument = null;

        public FIRemoveBodyFromGroupRequest(FreewayDocument gcDoc, FreewaySurfaceGroup gcGroup, FreewayBody gcBody)
        {
            mGroup = gcGroup;
            mBody = gcBody;
            mDocument = gcDoc;
        }

        public override void Execute(ref FreewayStatus status)
        {
            mGroup.Remove(mBody);
            // Built only after Remove has run, from the same group and body, so Undo reverses
            // exactly that removal.
            new FIRemoveBodyFromGroupTransaction(mDocument, mGroup, mBody, Preview);
        }
    }

    public class FIRemoveBodyFromGroupTransaction : FIFreewayTransaction
    {
        private FreewaySurfaceGroup mGroup = null;
        private FreewayBody mBody = null;

        public FIRemoveBodyFromGroupTransaction(FreewayDocument gcDocument, FreewaySurfaceGroup gcGroup, FreewayBody gcBody, bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                mGroup = gcGroup;
                mBody = gcBody;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            // No reference or position was recorded at removal, so Add is given null and None.
            mGroup.Add(mBody, null, BrowserUtil.DropPointPosition.None);
        }

        public override void Redo()
        {
            mGroup.Remove(mBody);
        }

        //! This function returns the size of the transaction in bytes.
        public override uint Size
        {
            get
            {
                // A fixed figure of 100, independent of the group and body held.
                return 100;
            }
        }
    }
}
