/*
 * Records an undoable move of a group of sketches by keeping, per sketch, the transform to restore
 * on undo and the one to reapply on redo. The constructor copies the sketches and undo transforms
 * and fills the redo list with identity placeholders. The first Undo captures each sketch's
 * current transform into the redo list before applying the undo transform. Later undos keep those
 * captured values. Redo sets each sketch back to its captured transform. Both paths recompute the
 * sketch's camera info after every transform change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    class FIMoveSketchTransaction : Autodesk.Catalyst.Freeway.Components.FITransaction.FIFreewayTransaction
    {
        /// <summary>
        /// Own copy of the moved sketches, paired by index with the two transform lists below.
        /// </summary>
        private System.Collections.Generic.List<Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch> mgcSketches;
        /// <summary>
        /// Transform each sketch returns to on Undo. Undo reads it at the sketch's index, so it
        /// needs at least as many entries as there are sketches or indexing throws.
        /// </summary>
        private System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Math.Matrix3d> mgcUndoSketchXforms;
        /// <summary>
        /// Transform each sketch returns to on Redo. It holds identity matrices until the first
        /// Undo overwrites them with the sketches' live transforms.
        /// </summary>
        private System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Math.Matrix3d> mgcRedoSketchXforms;
        /// <summary>
        /// Set by the first Undo so that later undos do not overwrite the captured redo transforms
        /// with the already-undone positions.
        /// </summary>
        private bool mbRedoSet;

        /// <summary>
        /// Copies both incoming lists into new lists, so later changes to the caller's lists do not
        /// reach this transaction.
        /// </summary>
        public FIMoveSketchTransaction(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcFreewayDocument, System.Collections.Generic.List<Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch> gcSketches, System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Math.Matrix3d> gcUndoSketchXforms, bool bPreview)
            : base(gcFreewayDocument, bPreview)
        {
            // Stays false if anything below throws, and the finally block then disposes the
            // half-built transaction.
            bool constructed = false;
            try
            {
                mgcSketches = new System.Collections.Generic.List<Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch>(gcSketches.Count);
                mgcUndoSketchXforms = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Math.Matrix3d>(gcSketches.Count);
                mgcRedoSketchXforms = new System.Collections.Generic.List<Autodesk.Catalyst.Components.Core.Math.Matrix3d>(gcSketches.Count);
                foreach (Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch sketch in gcSketches)
                {
                    mgcSketches.Add(sketch);
                }
                foreach (Autodesk.Catalyst.Components.Core.Math.Matrix3d undoXform in gcUndoSketchXforms)
                {
                    mgcUndoSketchXforms.Add(undoXform);
                    // One redo slot per undo transform, filled with identity until Undo records
                    // the real post-move transform.
                    Autodesk.Catalyst.Components.Core.Math.Matrix3d identity = Autodesk.Catalyst.Components.Core.Math.Matrix3d.Identity;
                    mgcRedoSketchXforms.Add(identity);
                }
                mbRedoSet = false;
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
            int index = 0;
            if (0 < mgcSketches.Count)
            {
                checked
                {
                    do
                    {
                        Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch sketch = mgcSketches[index];
                        Autodesk.Catalyst.Components.Core.Math.Matrix3d currentXform;
                        Autodesk.Catalyst.Components.Core.Math.Matrix3d undoXform = mgcUndoSketchXforms[index];
                        // Only on the first Undo is the sketch's current, moved transform taken as
                        // the redo target.
                        if (!mbRedoSet)
                        {
                            currentXform = sketch.Transform;
                            mgcRedoSketchXforms[index] = currentXform;
                        }
                        sketch.Transform = undoXform;
                        // Camera info depends on the transform, so it is refreshed after each
                        // assignment.
                        sketch.RecomputeCameraInfo();
                        index = index + 1;
                    }
                    while (index < mgcSketches.Count);
                }
            }
            // Set after the loop so every sketch has its redo transform captured before the flag
            // blocks further captures.
            if (!mbRedoSet)
            {
                mbRedoSet = true;
            }
        }

        public override void Redo()
        {
            int index = 0;
            if (0 < mgcSketches.Count)
            {
                checked
                {
                    do
                    {
                        Autodesk.Catalyst.Freeway.PlugIns.Objects.Sketch sketch = mgcSketches[index];
                        Autodesk.Catalyst.Components.Core.Math.Matrix3d redoXform = mgcRedoSketchXforms[index];
                        // Before any Undo this applies the identity placeholder from the
                        // constructor.
                        sketch.Transform = redoXform;
                        sketch.RecomputeCameraInfo();
                        index = index + 1;
                    }
                    while (index < mgcSketches.Count);
                }
            }
        }
    }
}
