/*
 * Moves a 3DA dimension from its current annotation plane to a plane chosen by the caller, as an
 * undoable step. Execute does nothing unless the active model sheet is a ModelSheet3D. Otherwise
 * it removes the dimension from its current plane, points the dimension at the new plane and adds
 * it there. It then recomputes the dimension from its references and constructs a transaction with
 * the original and new planes.
 */
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Render;
using Autodesk.Catalyst.Components.Dimensions;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIUpdateDimensionAPRequest : FIRequest
    {
        private Freeway3DADimension mDimension;
        /// <summary>
        /// Target plane; it must be non-null, because Execute calls AddFreeway3DADimension on it.
        /// </summary>
        private FreewayAnnotationPlane mNewAnnotationPlane;

        public FIUpdateDimensionAPRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, Freeway3DADimension dim,        
            FreewayAnnotationPlane newAp, bool bForPreview)
            : base(gcDocument, gcComponent, bForPreview)
        {
            try
            {
                this.mDimension = dim;
                this.mNewAnnotationPlane = newAp;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Execute(ref FreewayStatus status)
        {
            FreewayDocument document = this.GetFreewayDocument();
            if (null != document.ActiveModelSheet as ModelSheet3D)
            {
                // Read before the reassignment below, because afterwards the dimension refers only
                // to the new plane and the transaction needs the original.
                FreewayAnnotationPlane origAnnotationPlane = this.mDimension.AnnotationPlane;
                origAnnotationPlane.RemoveFreeway3DADimension(this.mDimension);
                this.mDimension.AnnotationPlane = this.mNewAnnotationPlane;
                this.mNewAnnotationPlane.AddFreeway3DADimension(this.mDimension);
                mDimension.UpdateFromReferences();
                // The last argument is true for a normal run and false for a preview.
                new FIUpdateDimensionAPTransaction(document, this.mDimension, origAnnotationPlane, this.mNewAnnotationPlane,!this.GetPreviewFlag());
            }
        }
    }
}
