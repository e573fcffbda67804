/*
 * Keeps one work point so its creation can be undone and redone. Undo takes the point out of the
 * work features of the component it belongs to, and Redo puts it back.
 */
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    internal class FIWorkpointTransaction : FIFreewayTransaction
    {
        public FIWorkpointTransaction(FreewayDocument gcDocument, FreewayWorkPoint wp, bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                mWorkpoint = wp;
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// The component comes from the work point itself, not from a stored field, so the point
        /// must still carry its component.
        /// </summary>
        public override void Undo()
        {
            FreewayWorkPoint gcWorkPoint = mWorkpoint;
            FreewayComponent gcComponent = (FreewayComponent)gcWorkPoint.Component;

            gcComponent.WorkFeatures.Remove(gcWorkPoint);
        }
        /// <summary>
        /// The requests add the point before they build this transaction, so Redo is meant to
        /// follow an Undo.
        /// </summary>
        public override void Redo()
        {
            FreewayWorkPoint gcWorkPoint = mWorkpoint;
            FreewayComponent gcComponent = (FreewayComponent)gcWorkPoint.Component;
            gcComponent.WorkFeatures.Add(gcWorkPoint);
        }

        private FreewayWorkPoint mWorkpoint;
    }
}
