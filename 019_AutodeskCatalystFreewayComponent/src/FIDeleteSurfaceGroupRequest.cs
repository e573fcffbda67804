/*
 * Deletes a surface group from whichever container holds it and keeps the deletion undoable.
 * FIDeleteSurfaceGroupRequest.Execute resolves the PathedObject to a group. If the group has a
 * parent group, it is removed from that parent; otherwise it is removed from its component's
 * FreewaySurfaceGroups. Either way, a path to that container is recorded. The transaction stores
 * the container path and the group: Undo adds the group back to the container and Redo removes it
 * again, choosing the call by whether the path resolves to a FreewaySurfaceGroup or a
 * FreewaySurfaceGroups.
 */
using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
using Autodesk.Catalyst.Freeway.Components.FIUtility;

using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIAssemblyUtil;

using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.ComponentUtility;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDeleteSurfaceGroupRequest : BasicRequest
    {
        PathedObject mTargetObject = null;
        FreewaySurfaceGroup mGroup = null;
        FreewayComponent mComponent = null;
        FreewayDocument mDocument = null;

        public FIDeleteSurfaceGroupRequest(FreewayDocument gcDoc, FreewayComponent gcComponent, PathedObject pObj)
        {
            mTargetObject = pObj;
            mComponent = gcComponent;
            mDocument = gcDoc;
        }

        public override void Execute(ref FreewayStatus status)
        {
            // If the path does not name a group, mGroup is null, deletedFromPath stays null, and
            // the transaction is still built with both null.
            mGroup = mTargetObject.Object as FreewaySurfaceGroup;
            PathedObject deletedFromPath = null;
            if (mGroup != null)
            {
                // A nested group is removed from its parent; a top-level group, with no parent, is
                // removed from the component's collection instead.
                FreewaySurfaceGroup parent = mGroup.Parent;
                if (parent != null)
                {
                    parent.Remove(mGroup);
                    deletedFromPath = new PathedObject(parent);//!< yes we need to use parent and not mTargetObject because in Undo we need to add directly into parent.
                }
                else
                {
                    // Reached through the group's own component rather than through mComponent.
                    FreewaySurfaceGroups surfaceGroups = mGroup.FreewayComponent.FreewaySurfaceGroups;
                    if (surfaceGroups != null)
                    {
                        surfaceGroups.Remove(mGroup);
                        deletedFromPath = new PathedObject(surfaceGroups);//!< yes we need to use surfaceGroups and not mTargetObject because in Undo we need to add directly into surfaceGroups.
                    }
                }
            }

            // The container path and the group passed here are all that Undo and Redo use to
            // reverse and repeat the deletion.
            new FIDeleteSurfaceGroupTransaction(mDocument, deletedFromPath, mGroup, this.Preview);
        }
    }

    public class FIDeleteSurfaceGroupTransaction : FIFreewayTransaction
    {
        private PathedObject mTargetObj = null;
        private FreewaySurfaceGroup mGroup = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public FIDeleteSurfaceGroupTransaction(FreewayDocument gcDocument, PathedObject targetObj, FreewaySurfaceGroup group, bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                mTargetObj = targetObj;
                mGroup = group;
            }
            catch
            {
                this.Dispose();

                throw;
            }
        }

        public override void Undo()
        {
            // Both casts are tried because the recorded container can be either a parent group or
            // the top-level collection; the group case is checked first.
            FreewaySurfaceGroup group = mTargetObj.Object as FreewaySurfaceGroup;
            FreewaySurfaceGroups surfaceGroups = mTargetObj.Object as FreewaySurfaceGroups;
            if (group != null)
            {
                group.Add(mGroup);
            }
            else if (surfaceGroups != null)
            {
                surfaceGroups.Add(mGroup);
            }
        }

        public override void Redo()
        {
            FreewaySurfaceGroup group = mTargetObj.Object as FreewaySurfaceGroup;
            FreewaySurfaceGroups surfaceGroups = mTargetObj.Object as FreewaySurfaceGroups;
            if (group != null)
            {
                group.Remove(mGroup);
            }
            else if (surfaceGroups != null)
            {
                surfaceGroups.Remove(mGroup);
            }
        }

        //! This function returns the size of the transaction in bytes.
        public override uint Size
        {
            get
            {
                // A fixed figure of 100, the same whatever group is held.
                return 100;
            }
        }
    }
}
