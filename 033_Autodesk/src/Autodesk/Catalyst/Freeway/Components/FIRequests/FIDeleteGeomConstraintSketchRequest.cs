using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Requests;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Request that deletes a parametric sketch geometry constraint
    /// </summary>
    public class FIDeleteGeomConstraintSketchRequest : FIModificationRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gcDocument">reference on the FreewayDocument</param>
        /// <param name="gcComponent">the reference on the preview component</param>
        /// <param name="gcConstraint">the reference on the GeomConstraint to delete</param>
        public FIDeleteGeomConstraintSketchRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, SketchGeomConstraint gcConstraint) :
                        base(gcDocument, gcComponent)
        {
            try
            {
                mgcConstraint = gcConstraint;
            }
            catch (Exception)
            {
                Dispose(true);
                throw;
            }
        }

        // Documentation in en-us/FIRequests.shared
        public override void Execute(ref FreewayStatus status)
        {
            // A null constraint does nothing and records no transaction. UpdateUI does not make
            // this check, so it needs a non-null constraint.
            if (null != mgcConstraint)
            {
                Sketch skParentSketch = mgcConstraint.Sketch;
                skParentSketch.GeomConstraints.Remove(mgcConstraint);
                // The sketch constraints are updated after the removal so the sketch matches the
                // shorter list.
                skParentSketch.UpdateGeomConstraint();

                // The transaction is created after the removal and records the removed constraint
                // for undo.
                new FIDeleteGeomConstraintSketchTransaction(GetFreewayDocument(), mgcConstraint);
            }
        }

        // Documentation in en-us/FIRequests.shared
        public override void UpdateUI(FreewayStatus status)
        {
            Sketch skParentSketch = mgcConstraint.Sketch;
            //updates modified sketch
            skParentSketch.UpdateGraphics();
            skParentSketch.FireUpdatedEvent(this);
            GetFreewayDocument().Draw();
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean fDisposing)
        {
            if (fDisposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private SketchGeomConstraint mgcConstraint;
    }

    /// <summary>
    /// Transaction that contains the data regarding the added geometry constraint of a sketch.
    /// </summary>
    class FIAddGeomConstraintSketchTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Constructor, that takes the sketch, the geometries changed by the constraint and the created constraint
        /// </summary>
        /// <param name="gcDocument">reference to the freeway Document</param>
        /// <param name="gcSketch">the modified sketch</param>
        /// <param name="gcChangedItems">modified sketch geometries</param>
        /// <param name="gcSkgc">Added geom constraint</param>
        public FIAddGeomConstraintSketchTransaction(FreewayDocument gcDocument, Sketch gcSketch, List<DragItem> gcChangedItems, SketchGeomConstraint gcSkgc)
            : base(gcDocument, false)
        {
            mgcSketch = gcSketch;
            mgcChangedItems = gcChangedItems;
            mgcSkgc = gcSkgc;
            try
            {
                mgcSketch.FireUpdatedEvent(this);
            }
            catch (Exception)
            {
                this.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Undo the added geom constraint by deleting it
        /// </summary>
        public override void Undo()
        {
            //undo the sketch constraint
            if (mgcSketch.GeomConstraints.Contains(mgcSkgc))
            {
                mgcSketch.GeomConstraints.Remove(mgcSkgc);
            }

            foreach (DragItem dragItem in mgcChangedItems)
            {
                dragItem.Undo();
            }

            mgcSketch.UpdateGraphics();
            mgcSketch.FireUpdatedEvent(this);
        }

        /// <summary>
        /// Redo the added geom constraint by adding it
        /// </summary>
        public override void Redo()
        {
            if (!mgcSketch.GeomConstraints.Contains(mgcSkgc))
            {
                mgcSketch.GeomConstraints.Add(mgcSkgc);
            }

            foreach (DragItem dragItem in mgcChangedItems)
            {
                dragItem.Redo();
            }

            mgcSketch.UpdateGraphics();
            mgcSketch.FireUpdatedEvent(this);
        }

        /// <summary>
        /// Size of the transaction
        /// </summary>
        public override uint Size
        {
            get
            {
                // Fixed cost reported to the transaction manager, whatever the number of changed
                // items.
                return 100;
            }
        }

        private Sketch mgcSketch;
        private List<DragItem> mgcChangedItems;
        private SketchGeomConstraint mgcSkgc;
    }

    /// <summary>
    /// Transaction that contains the data regarding the deleted geometry constraint of a sketch.
    /// </summary>
    class FIDeleteGeomConstraintSketchTransaction : FIFreewayTransaction
    {
        /// <summary>
        /// Constructor, that takes the sketch gemetry constraint
        /// </summary>
        /// <param name="gcDocument">reference to the freeway Document</param>
        /// <param name="gcSkgc">Deleted geom constraint</param>
        public FIDeleteGeomConstraintSketchTransaction(FreewayDocument gcDocument, SketchGeomConstraint gcSkgc)
            : base(gcDocument, false)
        {
            mgcSketch = gcSkgc.Sketch;
            mgcSkgc = gcSkgc;
            try
            {
                    mgcSketch.FireUpdatedEvent(this);
            }
            catch (Exception)
            {
                this.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Undo the deleted geom constraint by adding it
        /// </summary>
        public override void Undo()
        {
            //undo the deleted sketch constraint
            if (!mgcSketch.GeomConstraints.Contains(mgcSkgc))
            {
                mgcSketch.GeomConstraints.Add(mgcSkgc);
            }
            // Unlike the add transaction, no drag items are stored, so geometry moved by the
            // constraint is not restored; only the constraint list is updated.
            mgcSketch.UpdateGeomConstraint();
            mgcSketch.FireUpdatedEvent(this);
        }

        /// <summary>
        /// Redo the deleted geom constraint by deleting it
        /// </summary>
        public override void Redo()
        {
            //delete the sketch constraint again
            if (mgcSketch.GeomConstraints.Contains(mgcSkgc))
            {
                mgcSketch.GeomConstraints.Remove(mgcSkgc);
            }

            mgcSketch.UpdateGeomConstraint();
            mgcSketch.FireUpdatedEvent(this);
        }

        /// <summary>
        /// Size of the transaction
        /// </summary>
        public override uint Size
        {
            get
            {
                return 100;
            }
        }

        private Sketch mgcSketch;
        private SketchGeomConstraint mgcSkgc;
    }

}
