/*
 * Takes a 3DA dimension out of a named view's set of visible dimensions as an undoable step. The
 * request removes the dimension from the view's VisibleDimensions and then constructs a
 * transaction holding the view and the dimension. Undo adds the dimension back and Redo removes it
 * again; each is followed by a visibility refresh of the dimension's display node. Execute itself
 * does not refresh the display.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Render;
using Autodesk.Catalyst.Components.Dimensions;
using Autodesk.Catalyst.Components.Interfaces.Display;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Components.Display;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This request is executes when a named view hides a 3DADimension that the
    /// Request is being executed to delete it.
    /// </summary>
    public class FIDeleteVisibilityForNVRequest : FIRequest
    {
        private FreewayNamedView mNamedView;
        private Freeway3DADimension mDimension;

        /// <summary>
        /// Constructor
        /// </summary>
        public FIDeleteVisibilityForNVRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, FreewayNamedView gcNamedView, Freeway3DADimension gcDimension)
            : base(gcDocument, gcComponent)
        {
            try
            {
                this.mNamedView = gcNamedView;
                this.mDimension = gcDimension;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public override void Execute(ref FreewayStatus status)
        {
            FreewayNamedView mNamedView = this.mNamedView;
            // A null view makes Execute do nothing and create no transaction; the dimension itself
            // is not checked.
            if (null != mNamedView)
            {
                FreewayDocument document = this.GetFreewayDocument();
                mNamedView.VisibleDimensions.Remove(mDimension);
                // Built after the removal, so it describes the change just made and its Redo
                // repeats that same removal.
                FIDeleteVisibilityForNVTransaction transaction = new FIDeleteVisibilityForNVTransaction(document, mNamedView, mDimension);
            }
        }
    }

    internal class FIDeleteVisibilityForNVTransaction : FIFreewayTransaction
    {
        private Freeway3DADimension mDimension;
        private FreewayNamedView mNamedView;

        public FIDeleteVisibilityForNVTransaction(FreewayDocument gcDocument, FreewayNamedView gcNamedView, Freeway3DADimension dim)
            : base(gcDocument, false)
        {
            try
            {
                this.mNamedView = gcNamedView;
                this.mDimension = dim;
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Undo re-adds the dimension to the view's visible set, reversing the removal made by
        /// Execute.
        /// </summary>
        public override void Undo()
        {
            FreewayNamedView namedView = this.mNamedView;
            if (null != namedView)
            {
                namedView.VisibleDimensions.Add(this.mDimension);
                // Passes UpdateFlags.Visibility so the refresh covers the change to the visible
                // set made just above.
                this.mDimension.UpdateDimensionDisplayNode(UpdateFlags.Visibility);
            }
        }

        public override void Redo()
        {
            FreewayNamedView namedView = this.mNamedView;
            if (null != namedView)
            {
                namedView.VisibleDimensions.Remove(this.mDimension);
                this.mDimension.UpdateDimensionDisplayNode(UpdateFlags.Visibility);
            }
        }
    }
}
