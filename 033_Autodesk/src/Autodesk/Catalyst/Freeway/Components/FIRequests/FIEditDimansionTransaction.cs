/*
 * Makes a dimension value edit undoable. It stores the value from before the edit and restores it
 * on Undo, remembering the value that Undo replaced so that Redo can write it back.
 */
using System;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Freeway.Components.Core;
using Autodesk.Catalyst.Freeway.Components.FITransaction;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIEditDimansionTransaction : FIFreewayTransaction
    {
        private SketchDimConstraint mgcDimToEdit;
        private double mOriginalValue;
        private double  mValue;
        public FIEditDimansionTransaction(FreewayDocument gcDocument, SketchDimConstraint gcDimToEdit, 
                                    double val, Boolean bPreview)
            : base(gcDocument, bPreview)
        {
            mgcDimToEdit = gcDimToEdit;
            mOriginalValue = val;
            try
            {
                mValue = 0;
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            // The current value is captured before the restore. For example, editing 10 to 25 and
            // then undoing saves 25 and sets 10. Before any Undo, mValue is 0.
            mValue = mgcDimToEdit.Value;
            mgcDimToEdit.Value = mOriginalValue;
        }
        public override void Redo()
        {
            mgcDimToEdit.Value = mValue;
        }
    }
}
