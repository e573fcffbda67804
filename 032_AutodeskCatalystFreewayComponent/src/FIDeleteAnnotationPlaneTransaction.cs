/*
 * Undo/redo record for deleting an annotation plane. The plane is stored as the base
 * AnnotationPlane type and cast to FreewayAnnotationPlane in Undo and Redo. It is then added back
 * to, or removed from, the AnnotationPlanes collection of the plane's own component. Redo also
 * clears that collection's active plane when the removed plane was the active one.
 */
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using AnnotationPlane = Autodesk.Catalyst.Components.Model.Objects.AnnotationPlane;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This is the Transaction to undo deletion of an Annotation Plane.
    /// </summary>
    internal class FIDeleteAnnotationPlaneTransaction : FIFreewayTransaction
    {
        private AnnotationPlane mgcAnnotationPlane;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <para><b>Warning</b>This Transaction creates a Pointer that must be disposed.</para>
        /// <param name="gcDocument">The Document containing this Annotation Plane.</param>
        /// <param name="gcAnnotationPlane">The Plane that was Deleted.</param>
        public FIDeleteAnnotationPlaneTransaction(FreewayDocument gcDocument, AnnotationPlane gcAnnotationPlane)
            : base(gcDocument, false)
        {
            try
            {
                this.mgcAnnotationPlane = gcAnnotationPlane;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            // The explicit cast throws if the stored plane is not a FreewayAnnotationPlane; a null
            // field casts to null and skips the body.
            FreewayAnnotationPlane mgcAnnotationPlane = (FreewayAnnotationPlane)this.mgcAnnotationPlane;
            if (null != mgcAnnotationPlane)
            {
                // Undo only re-adds the plane; it does not make it the active plane again, even if
                // Redo cleared it from that role.
                mgcAnnotationPlane.Component.AnnotationPlanes.Add(mgcAnnotationPlane);
            }
        }

        public override void Redo()
        {
            FreewayAnnotationPlane FreewayAnnotationPlane = (FreewayAnnotationPlane)this.mgcAnnotationPlane;
            if (null != FreewayAnnotationPlane)
            {
                FreewayComponent owner = FreewayAnnotationPlane.Component;
                owner.AnnotationPlanes.Remove(FreewayAnnotationPlane);
                // Checked after the removal so the collection is not left with an active plane it
                // no longer contains.
                if (owner.AnnotationPlanes.ActiveAnnotationPlane == FreewayAnnotationPlane)
                {
                    owner.AnnotationPlanes.ActiveAnnotationPlane = null;
                }
            }
        }
    }
}
