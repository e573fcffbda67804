/*
 * Adds an unstitched sub-group to a chosen surface group and keeps it undoable.
 * FICreateUnstitchedGroupRequest.Execute resolves the PathedObject to a FreewaySurfaceGroup,
 * creates a FreewayUnstitchedSurfaceGroup for the component and adds it as a child. The
 * transaction then keeps the path and the new group. Redo re-adds the child and moves every body
 * of the parent for which IsUnstitchedSurface is true into it. Undo moves all of the child's
 * bodies back into the parent before removing the child.
 */
using System;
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
    public class FICreateUnstitchedGroupRequest : BasicRequest
    {
        PathedObject mTargetObject = null;
        FreewaySurfaceGroup mNewGroup = null;
        FreewayComponent mComponent = null;
        FreewayDocument mDocument = null;

        public FICreateUnstitchedGroupRequest(FreewayDocument gcDoc, FreewayComponent gcComponent, PathedObject pObj)
        {
            mTargetObject = pObj;
            mComponent = gcComponent;
            mDocument = gcDoc;
        }

        public override void Execute(ref FreewayStatus status)
        {
            // If the path does not resolve to a surface group, nothing is created and mNewGroup
            // stays null, but a transaction is still built with that null group.
            FreewaySurfaceGroup group = mTargetObject.Object as FreewaySurfaceGroup;
            if (group != null)
            {
                FreewayUnstitchedSurfaceGroup unstitchedGroup = new FreewayUnstitchedSurfaceGroup(mComponent);
                mNewGroup = unstitchedGroup;
                group.Add(unstitchedGroup);
            }

            new FICreateUnstitchedGroupTransaction(mDocument, mTargetObject, mNewGroup, this.Preview);
        }
    }

    public class FICreateUnstitchedGroupTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Kept as a path rather than as the group object, so Undo and Redo resolve the parent
        /// again each time they run.
        /// </summary>
        private PathedObject mTargetObj = null;
        private FreewaySurfaceGroup mNewGroup = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public FICreateUnstitchedGroupTransaction(FreewayDocument gcDocument, PathedObject targetObj, FreewaySurfaceGroup newGroup,
            bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                mTargetObj = targetObj;
                mNewGroup = newGroup;
            }
            catch
            {
                this.Dispose();

                throw;
            }
        }

        public override void Undo()
        {
            FreewaySurfaceGroup group = mTargetObj.Object as FreewaySurfaceGroup;
            if (group != null)
            {
                // Each body goes back to the parent with a null reference and position None passed
                // to Add.
                if (mNewGroup.BodyCount > 0)
                {
                    foreach (FreewayBody body in mNewGroup.Bodies)
                    {
                        mNewGroup.Remove(body);
                        group.Add(body, null, BrowserUtil.DropPointPosition.None);
                    }
                }
                // The child is emptied first, so every body ends up in the parent rather than in
                // the removed child.
                group.Remove(mNewGroup);
            }
        }

        public override void Redo()
        {
            FreewaySurfaceGroup group = mTargetObj.Object as FreewaySurfaceGroup;
            if (group != null)
            {
                group.Add(mNewGroup);
                // Only bodies that report IsUnstitchedSurface move; the others stay in the parent.
                // For example, a parent holding three bodies, one of them unstitched, ends with
                // two bodies in the parent and one in the new child.
                foreach (FreewayBody body in group.Bodies)
                {
                    if (body.IsUnstitchedSurface())
                    {
                        group.Remove(body);
                        mNewGroup.Add(body, null, BrowserUtil.DropPointPosition.None);
                    }
                }
            }
        }

        //! This function returns the size of the transaction in bytes.
        public override uint Size
        {
            get
            {
                return 100;
            }
        }
    }
}
