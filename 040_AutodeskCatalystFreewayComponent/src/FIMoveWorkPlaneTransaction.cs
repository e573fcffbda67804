/*
 * Undo record for moved work planes, holding the planes alongside before and after lists of
 * bounded planes that pair with them by index. Undo, UndoForDiscard and Abort restore the before
 * planes, while Redo reapplies the after planes. The lists are held by reference, so the request
 * that built this can refill or replace the after list between runs.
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
    class FIMoveWorkPlaneTransaction : FIFreewayTransaction
    {
        #region members

        List<FreewayWorkPlane> mgcWorkPlanes;
        List<BoundedPlane> mPlanesBefore;
        List<BoundedPlane> mPlanesAfter;

        #endregion members

        #region constructors and destructors

        /// <summary>
        /// Each plane list must have at least as many entries as gcWorkPlanes, otherwise
        /// ChangeToState throws when indexing.
        /// </summary>
        public FIMoveWorkPlaneTransaction(TransactionManager gcTransactionManager, FreewayDocument gcDocument, List<FreewayWorkPlane> gcWorkPlanes, List<BoundedPlane> beforePlanes, List<BoundedPlane> afterPlanes, bool bPreview)
            : base(gcDocument, bPreview)
        {
            // The flag stays false only if an assignment throws, and in that case the object
            // disposes itself.
            bool bConstructed = false;
            try
            {
            mgcWorkPlanes = gcWorkPlanes;
            mPlanesBefore = beforePlanes;
            mPlanesAfter = afterPlanes;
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
        /// Restores the before planes in the same way as Undo.
        /// </summary>
        public override void UndoForDiscard()
        {
            PerformUndo(true);
        }

        public override void Redo()
        {
            ChangeToState(mPlanesAfter);
        }

        /// <summary>
        /// Puts the geometry back before asking the manager to abort this transaction.
        /// </summary>
        public override void Abort()
        {
            ChangeToState(mPlanesBefore);
            base.TransactionManager.AbortTransaction(this);
        }

        #endregion base class members

        #region properties
        #endregion properties

        #region methods

        /// <summary>
        /// Swaps in the given list reference, so Redo uses whatever that list holds at the time
        /// Redo runs.
        /// </summary>
        public void SetPlanesAfter(List<BoundedPlane> planesAfter)
        {
            mPlanesAfter = planesAfter;
        }

        private void PerformUndo(bool bForDiscard)
        {
            ChangeToState(mPlanesBefore);
        }

        /// <summary>
        /// Walks the count of work planes, so the list passed in must be at least that long.
        /// </summary>
        private void ChangeToState(List<BoundedPlane> boundedPlanes)
        {
            for (int i = 0; i < mgcWorkPlanes.Count; i++)
            {
                FreewayWorkPlane workPlane = mgcWorkPlanes[i];
                workPlane.SetNewGeometry(boundedPlanes[i]);
            }
        }
        #endregion methods

        #region static methods

        #endregion static methods
    }
}
