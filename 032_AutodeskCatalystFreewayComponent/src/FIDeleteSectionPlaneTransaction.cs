using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This is the Transaction to undo deletion of a Section Plane.
    /// <para><b>Warning</b>Creates a Pointer that must be disposed.</para>
    /// </summary>
    internal class FIDeleteSectionPlaneTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Null section plane makes Undo and Redo do nothing.
        /// </summary>
        private FreewaySectionPlane mgcFreewaySectionPlane;

        /// <summary>
        /// Constructor.
        /// <para><b>Warning</b>Creates a Pointer that must be disposed.</para>
        /// </summary>
        /// <param name="gcDocument">The Document containing the Section Plane.</param>
        /// <param name="gcFreewaySectionPlane">The Section Plane that was Deleted.</param>
        public FIDeleteSectionPlaneTransaction(FreewayDocument gcDocument, FreewaySectionPlane gcFreewaySectionPlane)
            : base(gcDocument, false)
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
        /// The owner must be a FreewayComponent; the cast throws otherwise.
        /// </summary>
        public override void Undo()
        {
            FreewaySectionPlane mgcFreewaySectionPlane = this.mgcFreewaySectionPlane;
            if (null != mgcFreewaySectionPlane)
            {
                ((FreewayComponent)mgcFreewaySectionPlane.Owner).FreewaySectionGroup.Add(mgcFreewaySectionPlane);
            }
        }

        /// <summary>
        /// Redo repeats the removal done by the delete request.
        /// </summary>
        public override void Redo()
        {
            FreewaySectionPlane mgcFreewaySectionPlane = this.mgcFreewaySectionPlane;
            if (null != mgcFreewaySectionPlane)
            {
                ((FreewayComponent)mgcFreewaySectionPlane.Owner).FreewaySectionGroup.Remove(mgcFreewaySectionPlane);
            }
        }
    }
}
