using System.Collections.Generic;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Render;
using Autodesk.Catalyst.Components.Dimensions;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{  
    /// <summary>
    /// This Request Deletes a Section Plane and creates a Transaction to undo the Deletion.
    /// <para><b>Warning</b>The Constructor for this Request creates a Pointer that must be disposed.</para>
    /// </summary>
    public class FIDeleteSectionPlaneRequest : FIModificationRequest
    {
        private FreewaySectionPlane mgcFreewaySectionPlane;

        /// <summary>
        /// Constructor.
        /// <para><b>Warning</b>The Constructor for this Request creates a Pointer that must be disposed.</para>
        /// </summary>
        /// <param name="gcDocument">The Document containing the Section Plane To Remove.</param>
        /// <param name="gcComponent">The Component containing the Section Plane to Remove.</param>
        /// <param name="gcFreewaySectionPlane">The Section Plane to Remove.</param>
        public FIDeleteSectionPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, FreewaySectionPlane gcFreewaySectionPlane)
            : base(gcDocument, gcComponent, false)
        {
            try
            {
                this.mgcFreewaySectionPlane = gcFreewaySectionPlane;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        /// <summary>
        /// A null section plane leaves the document unchanged and records no transaction.
        /// </summary>
        public override void Execute(ref FreewayStatus status)
        {
            FreewaySectionPlane FreewaySectionPlane = this.mgcFreewaySectionPlane;
            if (null != FreewaySectionPlane)
            {
                ((FreewayComponent)FreewaySectionPlane.Owner).FreewaySectionGroup.Remove(FreewaySectionPlane);
                // Built only to record the deletion for undo; no reference to it is kept here.
                new FIDeleteSectionPlaneTransaction(this.GetFreewayDocument(), FreewaySectionPlane);
            }
        }
    }
}
