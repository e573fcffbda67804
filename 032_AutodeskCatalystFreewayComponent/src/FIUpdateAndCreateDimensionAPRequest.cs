/*
 * Moves a 3DA dimension onto an annotation plane derived from the dimension's own placement and
 * records the move for undo. Execute runs only when the active model sheet is a ModelSheet3D. It
 * asks the dimension for a bounded plane and gets a matching annotation plane from
 * FIAnnotationPlaneRequest. It then detaches the dimension from its current plane, attaches it to
 * the new one and recomputes it from its references. Finally it constructs a transaction holding
 * the old and new planes.
 */
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Render;
using Autodesk.Catalyst.Components.Dimensions;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIUpdateAndCreateDimensionAPRequest : FIRequest
    {
        private Freeway3DADimension mDimension;

        public FIUpdateAndCreateDimensionAPRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim, bool bForPreview)
            : base(gcDocument, gcComponent,bForPreview)
        {
            try
            {
                this.mDimension = dim;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }
        public override void Execute(ref FreewayStatus status)
        {
            FreewayDocument gcDocument = this.GetFreewayDocument();
            // The as cast yields null for any other sheet type or when no sheet is active, so
            // nothing happens then.
            if (null != gcDocument.ActiveModelSheet as ModelSheet3D)
            {
                FreewayComponent gcComponent = this.GetFreewayComponent();
                BoundedPlane position = null;
                // When DimensionAPInfo returns false, nothing is changed and no transaction is
                // created.
                if (this.mDimension.DimensionAPInfo(ref position))
                {
                    // The third argument is the inverse of the preview flag, so a preview run
                    // passes false.
                    FreewayAnnotationPlane annotationPlane = FIAnnotationPlaneRequest.GetAnnotationPlane(gcComponent, position, !this.GetPreviewFlag());
                    annotationPlane.IsCreating = false;
                    FreewayAnnotationPlane prevAnnotationPlane = this.mDimension.AnnotationPlane;
                    // The current plane must be non-null here; it is read before the reassignment
                    // so the transaction can restore it.
                    prevAnnotationPlane.RemoveFreeway3DADimension(mDimension);
                    this.mDimension.AnnotationPlane = annotationPlane;
                    annotationPlane.AddFreeway3DADimension(this.mDimension);
                    mDimension.UpdateFromReferences();
                    // The last argument is true for a normal run and false for a preview.
                    new FIUpdateDimensionAPTransaction(gcDocument, this.mDimension, prevAnnotationPlane, annotationPlane,!this.GetPreviewFlag());
                }
            }
        }
    }
}
