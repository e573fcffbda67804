/*
 * Undo/redo record for deleting a surface group, which sits either inside a parent group or
 * directly in its component's top-level group collection. A null parent selects the top-level
 * case. In that case Undo and Redo add to or remove from the component's FreewaySurfaceGroups
 * instead of a parent group.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    internal class FIDeleteGroupTransaction : FIFreewayTransaction
    {
        private FreewaySurfaceGroup mGroup;
        /// <summary>
        /// Null means the group was at the top level of its component.
        /// </summary>
        private FreewaySurfaceGroup mParentGroup;

        public FIDeleteGroupTransaction(FreewayDocument gcDocument, FreewaySurfaceGroup group, FreewaySurfaceGroup parentGroup, bool bForPreview)
            : base(gcDocument, bForPreview)
        {
            try
            {
                this.mGroup = group;
                this.mParentGroup = parentGroup;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            FreewaySurfaceGroup mParentGroup = this.mParentGroup;
            if (null != mParentGroup)
            {
                mParentGroup.Add(this.mGroup);
            }
            else
            {
                // The second argument is false for the default group and true for any other group,
                // the same as the negation of IsDefaultGroup().
                this.mGroup.FreewayComponent.FreewaySurfaceGroups.Add(this.mGroup, this.mGroup.IsDefaultGroup() ? false : true);
            }
        }

        public override void Redo()
        {
            FreewaySurfaceGroup mParentGroup = this.mParentGroup;
            if (null != mParentGroup)
            {
                mParentGroup.Remove(this.mGroup);
            }
            else
            {
                this.mGroup.FreewayComponent.FreewaySurfaceGroups.Remove(this.mGroup);
            }
        }
    }
}
