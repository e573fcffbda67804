/*
 * Moves a fixed set of work points by a transformation matrix, as a modification request that
 * leaves an undo record. PreExecute records each point's location once, before a transaction
 * exists. Execute sets point i to the matrix times recorded location i, so re-running with a new
 * matrix from SetTransformationMatrix moves points from their original spot rather than from the
 * last result. PostExecute records the new locations, creates the FIMoveWorkPointTransaction or
 * re-adds the existing one to the manager's multi-transaction with the new after points, and then
 * updates assembly constraints. Calls must come in the order PreExecute, Execute, PostExecute.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIRequests;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIMoveWorkPointRequest : FIModificationRequest
    {
        #region members

        /// <summary>
        /// Index i holds the location of mgcWorkPoints[i] from the first run.
        /// </summary>
        List<Point3d> mPointsBefore;
        List<Point3d> mPointsAfter;
        List<FreewayWorkPoint> mgcWorkPoints;
        Matrix3d mTransformationMatrix;

        /// <summary>
        /// Null until the first PostExecute; after that, PreExecute no longer retakes the snapshot.
        /// </summary>
        FIMoveWorkPointTransaction mTransaction;
        #endregion members

        #region constructors and destructors

        public FIMoveWorkPointRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<FreewayWorkPoint> gcWorkPoints, Matrix3d transformationMatrix, bool bPreview)
            : base(gcDocument, gcComponent, bPreview)
		{
            bool bConstructed = false;
            try
            {
            mPointsBefore = new List<Point3d>();
            mPointsAfter = new List<Point3d>();
            mgcWorkPoints = new List<FreewayWorkPoint>();

            // Copies the references, so later edits to the caller's list do not change which
            // points are moved.
            for (int i = 0; i < gcWorkPoints.Count; i++)
            {
                mgcWorkPoints.Add(gcWorkPoints[i]);
            }

            mTransformationMatrix = transformationMatrix;
            mTransaction = null;
            bConstructed = true;
            }
            finally
            {
                if (!bConstructed)
                {
                    base.Dispose(true);
                }
            }
        }
	#endregion constructors and destructors

        #region base class members

      
        public override void PreExecute()
        {
            // Keeping the first snapshot means undo returns points to where they were before any
            // run.
            if (mTransaction == null)
            {
                mPointsBefore.Clear();

                for (int i = 0; i < mgcWorkPoints.Count; i++)
                {
                    Point3d loc = ((WorkPoint)mgcWorkPoints[i]).Location;
                    mPointsBefore.Add(loc);
                }
            }

        }

        public override void PostExecute(ref FreewayStatus stat)
        {
            // Refills the same list object that the transaction shares, so its after state is
            // updated even before SetPointsAfter is called.
            mPointsAfter.Clear();
            for (int i = 0; i < mgcWorkPoints.Count; i++)
            {
                Point3d loc = ((WorkPoint)mgcWorkPoints[i]).Location;
                mPointsAfter.Add(loc);
            }

            if (mTransaction == null)
            {
                // The transaction shares these lists by reference rather than copying them.
                mTransaction = new FIMoveWorkPointTransaction(mTransactionManager, GetFreewayDocument(), mgcWorkPoints, mPointsBefore, mPointsAfter, GetPreviewFlag());
            }
            else
            {
                // Refreshes the preview flag, then re-registers the existing transaction with the
                // manager.
                mTransaction.Preview = GetPreviewFlag();
                mTransactionManager.AddToMultiTransaction(mTransaction, false);
                mTransaction.SetPointsAfter(mPointsAfter);
            }

            // Runs after every PostExecute, once the new locations have been recorded.
            UpdateAssemblyConstraints(stat);
        }

        /// <summary>
        /// Takes effect at the next Execute only.
        /// </summary>
        public void SetTransformationMatrix(Matrix3d transformationMatrix)
        {
            mTransformationMatrix = transformationMatrix;
        }

        public override void Execute(ref FreewayStatus stat)
        {
            for (int i = 0; i < mgcWorkPoints.Count; i++)
            {
                // The matrix multiplies the point from the left; for example, a translation by
                // (5,0,0) takes a recorded (1,2,3) to (6,2,3), and each run starts again from
                // (1,2,3).
                Point3d newLocation = (Point3d)(mTransformationMatrix * mPointsBefore[i]);
                mgcWorkPoints[i].SetNewGeometry(newLocation);
            }
        }

        /// <summary>
        /// Forwards the disposing flag to the base class; there is nothing local to release.
        /// </summary>
        protected override void Dispose(bool p)
        {
            if (p)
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
        #endregion base class members

        #region properties
        #endregion properties

        #region methods
        #endregion methods

        #region static methods

        /// <summary>
        /// Static, so one value is shared by every instance of this class.
        /// </summary>
        public static int counter = 1;
        #endregion static methods
    }
}
