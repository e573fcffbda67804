using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This Transaction is created when an Request deletes a 3DADimension.
    /// </summary>
    internal class FIDelete3DADimensionTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Undo puts the dimension back on both the annotation plane and the plane's component;
        /// Redo removes it from both.
        /// </summary>
        private Freeway3DADimension mgcDimension;
        private FreewayAnnotationPlane mgcAnnotationPlane;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <para><b>Warning</b>This Transaction creates a Pointer that must be disposed.</para>
        /// <param name="gcDocument">The Document Containing the Annotation Plane and the Dimension.</param>
        /// <param name="gcDimension">The Dimension that was removed from the Annotation Plane.</param>
        /// <param name="gcAnnotationPlane">The Annotation Plane that the Dimension was removed from.</param>
        public FIDelete3DADimensionTransaction(FreewayDocument gcDocument, Freeway3DADimension gcDimension, FreewayAnnotationPlane gcAnnotationPlane)
            : base(gcDocument, false)
        {
            try
            {
                this.mgcDimension = gcDimension;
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
            Freeway3DADimension mgcDimension = this.mgcDimension;
            FreewayAnnotationPlane mgcAnnotationPlane = this.mgcAnnotationPlane;
            // Only the dimension is checked; a null annotation plane throws on the next line.
            if (null != mgcDimension)
            {
                FreewayComponent component = mgcAnnotationPlane.Component;
                mgcAnnotationPlane.AddFreeway3DADimension(mgcDimension);
                component.AddDimension(mgcDimension);
                // References are refreshed before the display node is rebuilt, so the display uses
                // current geometry.
                mgcDimension.UpdateFromReferences();
                mgcDimension.UpdateDimensionDisplayNode();
            }
        }

        public override void Redo()
        {
            FreewayAnnotationPlane mgcAnnotationPlane = this.mgcAnnotationPlane;
            Freeway3DADimension mgcDimension = this.mgcDimension;
            // Both must be set, because the component is taken from the annotation plane.
            if ((null != mgcDimension) && (null != mgcAnnotationPlane))
            {
                FreewayComponent component = mgcAnnotationPlane.Component;
                mgcAnnotationPlane.RemoveFreeway3DADimension(mgcDimension);
                component.RemoveDimension(mgcDimension);
            }
        }
    }
}
