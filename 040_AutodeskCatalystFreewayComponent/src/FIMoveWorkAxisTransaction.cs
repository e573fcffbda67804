/*
 * Undo record for moved work axes, holding the axes alongside two line lists in which index i of
 * each list belongs to axis i. Undo, UndoForDiscard and Abort put every axis back on its before
 * line, while Redo puts it on its after line. The lists are held by reference, so the creating
 * request can refill mLinesAfter or replace it through SetLinesAfter.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    class FIMoveWorkAxisTransaction : FIFreewayTransaction
    {
        #region members

        List<FreewayWorkAxis> mgcWorkAxis;
        List<Line3d> mLinesBefore;
        List<Line3d> mLinesAfter;

        #endregion members

        #region constructors and destructors

        /// <summary>
        /// The line lists must have at least as many entries as there are axes, otherwise
        /// ChangeToState throws ArgumentOutOfRangeException.
        /// </summary>
        public FIMoveWorkAxisTransaction(TransactionManager gcTransactionManager, FreewayDocument gcDocument, List<FreewayWorkAxis> gcWorkAxis, List<Line3d> beforeLines, List<Line3d> afterLines, bool bPreview)
            : base(gcDocument, bPreview)
        {
            // If an assignment were to throw, the flag stays false and the object disposes itself
            // before the exception continues.
            bool bConstructed = false;
            try
            {
                mgcWorkAxis = gcWorkAxis;
                mLinesBefore = beforeLines;
                mLinesAfter = afterLines;
                bConstructed = true;
            }
            finally
            {
                if (!bConstructed)
                {
                    Dispose();
                }
            }
        }
	#endregion constructors and destructors

        #region base class members

        public override void Undo()
        {
            PerformUndo(false);
        }

        /// <summary>
        /// Has the same effect as Undo, restoring the before lines.
        /// </summary>
        public override void UndoForDiscard()
        {
            PerformUndo(true);
        }

        public override void Redo()
        {
            ChangeToState(mLinesAfter);
        }

        /// <summary>
        /// Restores the before lines first, so that the geometry is already back in place when the
        /// manager is told to abort this transaction.
        /// </summary>
        public override void Abort()
        {
            ChangeToState(mLinesBefore);
            base.TransactionManager.AbortTransaction(this);
        }

        #endregion base class members

        #region properties
        #endregion properties

        #region methods

        /// <summary>
        /// Replaces the reference, so later changes to the passed list are also seen by Redo.
        /// </summary>
        public void SetLinesAfter(List<Line3d> linesAfter)
        {
            mLinesAfter = linesAfter;
        }

        private void PerformUndo(bool bForDiscard)
        {
            ChangeToState(mLinesBefore);
        }

        /// <summary>
        /// Loops over the count of axes rather than the count of lines, so any extra lines are
        /// ignored.
        /// </summary>
        private void ChangeToState(List<Line3d> axisLines)
        {
            for (int i = 0; i < mgcWorkAxis.Count; i++) 
            {
                FreewayWorkAxis workAxis = mgcWorkAxis[i];
                workAxis.SetNewGeometry(axisLines[i]);
            }
        }
        #endregion methods

        #region static methods

        #endregion static methods
    }
}
