/*
 * Undoes and redoes a sketch deletion, using a map from each deleted sketch to the bodies it held.
 * Undo adds each sketch back to the component's sketch collection and, if it was the active sketch
 * at deletion time, makes it active again and opens it for editing. It then re-adds the recorded
 * bodies. Redo repeats the deletion: it closes the sketch and clears the active slot if the sketch
 * was the active one, removes it from the collection, and removes its recorded bodies. Sketches
 * are processed in the dictionary's enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    class FISketchDeletionTransaction : Autodesk.Catalyst.Freeway.Components.FITransaction.FIFreewayTransaction
    {
        /// <summary>
        /// Sketch-to-bodies snapshot taken before deletion; the reference is kept as passed, so the
        /// caller's dictionary is the one read here.
        /// </summary>
        private System.Collections.Generic.Dictionary<Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch, System.Collections.Generic.List<Autodesk.Catalyst.Components.Body.Objects.Body>> mgcSketchesBodies;
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent mgcFreewayComponent;
        /// <summary>
        /// Sketch that was active when the deletion ran; it may be null, in which case no sketch is
        /// reactivated or closed.
        /// </summary>
        private Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch mgcActiveSketch;

        public FISketchDeletionTransaction(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcFreewayDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcFreewayComponent, System.Collections.Generic.Dictionary<Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch, System.Collections.Generic.List<Autodesk.Catalyst.Components.Body.Objects.Body>> gcSketchesBodies, Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch gcActiveSketch, bool bPreview)
            : base(gcFreewayDocument, bPreview)
        {
            bool constructed = false;
            try
            {
                // Only references are stored; nothing is copied or validated.
                mgcSketchesBodies = gcSketchesBodies;
                mgcFreewayComponent = gcFreewayComponent;
                mgcActiveSketch = gcActiveSketch;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    ((System.IDisposable)this).Dispose();
                }
            }
        }

        public override void Undo()
        {
            checked
            {
                foreach (System.Collections.Generic.KeyValuePair<Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch, System.Collections.Generic.List<Autodesk.Catalyst.Components.Body.Objects.Body>> entry in mgcSketchesBodies)
                {
                    Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch sketch = entry.Key;
                    System.Collections.Generic.List<Autodesk.Catalyst.Components.Body.Objects.Body> bodies = entry.Value;
                    mgcFreewayComponent.Sketches.Add(sketch);
                    // Restores the active-sketch slot before calling Edit, in reverse of the
                    // Close-then-null order used when deleting.
                    if (sketch == mgcActiveSketch)
                    {
                        ((Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument)Document).Sheet3D.Freeway3DCreationContext.ActiveSketch = sketch;
                        sketch.Edit();
                    }
                    int index = 0;
                    if (0 < bodies.Count)
                    {
                        do
                        {
                            // Bodies go back in the order they were snapshotted.
                            sketch.Bodies.Add(bodies[index]);
                            index = index + 1;
                        }
                        while (index < bodies.Count);
                    }
                }
            }
        }

        public override void Redo()
        {
            checked
            {
                foreach (System.Collections.Generic.KeyValuePair<Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch, System.Collections.Generic.List<Autodesk.Catalyst.Components.Body.Objects.Body>> entry in mgcSketchesBodies)
                {
                    Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch sketch = entry.Key;
                    System.Collections.Generic.List<Autodesk.Catalyst.Components.Body.Objects.Body> bodies = entry.Value;
                    if (sketch == mgcActiveSketch)
                    {
                        // Closed while still registered as active, and only then is the slot
                        // cleared, matching the order the deletion request uses.
                        sketch.Close();
                        ((Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument)Document).Sheet3D.Freeway3DCreationContext.ActiveSketch = null;
                    }
                    mgcFreewayComponent.Sketches.Remove(sketch);
                    int index = 0;
                    if (0 < bodies.Count)
                    {
                        do
                        {
                            // Removes only the bodies recorded in the snapshot, not any added to
                            // the sketch since.
                            sketch.Bodies.Remove(bodies[index]);
                            index = index + 1;
                        }
                        while (index < bodies.Count);
                    }
                }
            }
        }
    }
}
