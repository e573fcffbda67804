/*
 * Undo record for moved work points, holding the points alongside before and after location lists
 * that pair with them by index. Undo, UndoForDiscard and Abort restore the before locations, while
 * Redo reapplies the after locations. The lists are held by reference, so the creating request can
 * refill or replace the after list between runs, and Size reports memory based on the before list
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    class FIMoveWorkPointTransaction : FIFreewayTransaction
    {
         #region members

        List<FreewayWorkPoint> mgcWorkPoints;
        List<Point3d> mPointsBefore;
        List<Point3d> mPointsAfter;

        #endregion members

        #region constructors and destructors

        /// <summary>
        /// Each location list must have at least as many entries as gcWorkPoints, or ChangeToState
        /// throws when indexing.
        /// </summary>
        public FIMoveWorkPointTransaction(TransactionManager gcTransactionManager, FreewayDocument gcDocument, List<FreewayWorkPoint> gcWorkPoints, List<Point3d> beforePoints, List<Point3d> afterPoints, bool bPreview)
            : base(gcDocument, bPreview)
        {
            // If an assignment throws, the flag stays false and the finally block disposes the
            // object.
            bool bConstructed = false;
            try
            {
            mgcWorkPoints = gcWorkPoints;
            mPointsBefore = beforePoints;
            mPointsAfter = afterPoints;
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
        /// Restores the before locations in the same way as Undo.
        /// </summary>
        public override void UndoForDiscard()
        {
            PerformUndo(true);
        }

        public override void Redo()
        {
            ChangeToState(mPointsAfter);
        }

        /// <summary>
        /// Restores the locations first, then has the manager abort this transaction.
        /// </summary>
        public override void Abort()
        {
            ChangeToState(mPointsBefore);
            base.TransactionManager.AbortTransaction(this);
        }

        /// <summary>
        /// Counts only the before list, so the after list is not included in the reported size.
        /// </summary>
        unsafe public override uint Size
        {
            get
            {
                // sizeof on Point3d needs an unsafe context and compiles only for an unmanaged
                // struct; for example, three points with a 24-byte Point3d give 72.
                return (uint)(mPointsBefore.Count) *
                        (uint)(sizeof(Point3d));
            }
        }

        #endregion base class members

        #region properties
        #endregion properties

        #region methods

        /// <summary>
        /// Replaces the reference, so Redo uses the contents of that list at the time Redo runs.
        /// </summary>
        public void SetPointsAfter(List<Point3d> pointsAfter)
        {
            mPointsAfter = pointsAfter;
        }

        private void PerformUndo(bool bForDiscard)
        {
            ChangeToState(mPointsBefore);
        }

        /// <summary>
        /// Iterates over the count of work points, so the list passed in must be at least that
        /// long.
        /// </summary>
        private void ChangeToState(List<Point3d> points)
        {
            for (int i = 0; i < mgcWorkPoints.Count; i++)
            {
                Point3d loc = points[i];
                FreewayWorkPoint workPoint = mgcWorkPoints[i];
                workPoint.SetNewGeometry(loc);
            }
        }
        #endregion methods

        #region static methods

        #endregion static methods
    }
}
