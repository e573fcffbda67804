/*
 * Removes the relationship attached to a 3DA dimension as an undoable step. The request takes the
 * relationship off the dimension and constructs a transaction that holds the dimension and that
 * relationship. It then queues a separate relationship-delete request for the relationship object
 * itself. The transaction must be built before the dimension's Relationship is cleared, because
 * its constructor reads that property to capture the value Undo restores. Undo and Redo then
 * switch the dimension's Relationship between that captured value and null, refreshing the
 * dimension's display node each time.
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
    public class FIDelete3DARelationshipRequest : FIRequest
    {
        /// <summary>
        /// Dimension whose relationship is deleted; a null value makes Execute do nothing.
        /// </summary>
        private Freeway3DADimension mOwningDim;

        
        public FIDelete3DARelationshipRequest(
            FreewayDocument gcDocument,
            FreewayComponent gcComponent,
            Freeway3DADimension pOwningDim)
            : base(gcDocument, gcComponent)
        
        {
            // If storing the field throws, the partly built request is disposed before the
            // exception is rethrown, so the caller never gets it.
            try
            {
                this.mOwningDim = pOwningDim;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }
        public override void Execute(ref FreewayStatus status)
        {
            Freeway3DADimension mOwningDim = this.mOwningDim;
            if (null != mOwningDim)
            {
                FreewayDocument gcDocument = this.GetFreewayDocument();
                // Read before the Relationship is cleared below, because the queued delete request
                // still needs the relationship object.
                FreewayRelationship gcRelationship = mOwningDim.Relationship;
                Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent current = this.GetFreewayComponent();
                // Must come before the Relationship is set to null, since the constructor copies
                // the current Relationship for Undo.
                FIDelete3DARelationshipTransaction transaction = new FIDelete3DARelationshipTransaction(gcDocument, mOwningDim);
                mOwningDim.Relationship = null;
                FIDeleteRelationshipRequest request = new FIDeleteRelationshipRequest(gcDocument, current, gcRelationship);
                // The relationship object itself is deleted by a follow-on request rather than
                // inline here.
                this.QueueRequest(request);
            }
        }
    }

    internal class FIDelete3DARelationshipTransaction : FIFreewayTransaction
    {
        private Freeway3DADimension mFreeway3DADimension;
        private FreewayRelationship mFreewayRelationship;

        public FIDelete3DARelationshipTransaction(FreewayDocument gcDocument, Freeway3DADimension dim)
            : base(gcDocument, false)
        {
            try
            {
                this.mFreeway3DADimension = dim;
                // Reads the dimension's current relationship, so the dimension must still hold it
                // when this runs.
                this.mFreewayRelationship = dim.Relationship;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            Freeway3DADimension dimension = this.mFreeway3DADimension;
            if (null != dimension)
            {
                dimension.Relationship = this.mFreewayRelationship;
                this.mFreeway3DADimension.UpdateDimensionDisplayNode();
            }
        }

        public override void Redo()
        {
            Freeway3DADimension dimension = this.mFreeway3DADimension;
            if (null != dimension)
            {
                // Matches what Execute did: the dimension is left with no relationship and its
                // display is refreshed.
                dimension.Relationship = null;
                this.mFreeway3DADimension.UpdateDimensionDisplayNode();
            }
        }
    }

}
