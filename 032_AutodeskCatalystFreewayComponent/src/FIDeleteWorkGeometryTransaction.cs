/*
 * Undo/redo record for deleting work geometry: Undo adds the stored item back to its component's
 * WorkFeatures and Redo removes it. Each call casts the item's Component to FreewayComponent.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    internal class FIDeleteWorkGeometryTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Holds any WorkGeometry passed in, not only planes.
        /// </summary>
        private WorkGeometry mPlane;

        public FIDeleteWorkGeometryTransaction(FreewayDocument gcDocument, WorkGeometry wp)
            : base(gcDocument, false)
        {
            try
            {
                this.mPlane = wp;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            // No null check: the item and its Component must be set, and the Component must be a
            // FreewayComponent or the cast throws.
            WorkGeometry mPlane = this.mPlane;
            ((FreewayComponent)mPlane.Component).WorkFeatures.Add(mPlane);
        }

        public override void Redo()
        {
            WorkGeometry mPlane = this.mPlane;
            ((FreewayComponent)mPlane.Component).WorkFeatures.Remove(mPlane);
        }
    }
}
