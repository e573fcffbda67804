/*
 * Groups the drag items of one sketch drag into a single undoable transaction. Construction, Undo
 * and Redo each refresh listeners through the sketch's updated event. Undo and Redo also redraw
 * the sketch graphics after replaying the items.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Core;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIDragSketchTransaction : FIFreewayTransaction
    {
        private Sketch mgcSketch;
        private List<DragItem> mgcDragItems;

        public FIDragSketchTransaction(FreewayDocument gcDocument, Sketch gcSketch, List<DragItem> gcDragItems, Boolean bPreview)
            : base(gcDocument, bPreview)
        {
            mgcSketch = gcSketch;
            mgcDragItems = gcDragItems;

            try
            {
                // If raising the event throws, the transaction disposes itself and rethrows.
                mgcSketch.FireUpdatedEvent(this);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            // Items are undone in list order, not reversed, followed by a graphics refresh and the
            // event.
            foreach (DragItem item in mgcDragItems)
            {
                item.Undo();
            }

            mgcSketch.UpdateGraphics();
            mgcSketch.FireUpdatedEvent(this);
        }

        public override void Redo()
        {
            foreach (DragItem item in mgcDragItems)
            {
                item.Redo();
            }

            mgcSketch.UpdateGraphics();
            mgcSketch.FireUpdatedEvent(this);
        }

        /// <summary>
        /// Exposes the live list, so items appended later, for example by
        /// FIDragSketchRequest.UpdateGeomConstraints, take part in Undo and Redo.
        /// </summary>
        public List<DragItem> DragItems
        {
            get { return mgcDragItems; }
        }
    }
}
