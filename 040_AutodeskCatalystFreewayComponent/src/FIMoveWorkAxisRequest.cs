/*
 * Moves a fixed set of work axes by a transformation matrix, as a modification request that leaves
 * an undo record. PreExecute records each axis's current line into mLinesBefore, but only while no
 * transaction exists. Execute sets every axis to its recorded line transformed by the current
 * matrix, so calls must come in the order PreExecute, Execute, PostExecute. PostExecute records
 * the resulting lines, then either creates the FIMoveWorkAxisTransaction or, on later runs,
 * re-adds the existing one to the transaction manager's multi-transaction, and finally updates
 * assembly constraints. Because the first snapshot is kept, re-running after
 * SetTransformationMatrix moves axes from their original place instead of accumulating.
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
    public class FIMoveWorkAxisRequest : FIModificationRequest
    {
        #region members

        /// <summary>
        /// Index i holds the line of mgcWorkAxes[i] as it was on the first run; Execute reads it by
        /// that index.
        /// </summary>
        List<Line3d> mLinesBefore;
        List<Line3d> mLinesAfter;
        /// <summary>
        /// Private copy of the caller's list, so the set of axes and their order stay fixed for the
        /// life of the request.
        /// </summary>
        List<FreewayWorkAxis> mgcWorkAxes;
        Matrix3d mTransformationMatrix;
        /// <summary>
        /// Null until the first PostExecute; once set, it signals that the before snapshot must not
        /// be retaken.
        /// </summary>
        FIMoveWorkAxisTransaction mTransaction;

        #endregion members

        #region constructors and destructors

        public FIMoveWorkAxisRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<FreewayWorkAxis> gcWorkAxes, Matrix3d transformationMatrix, bool bPreview)
            : base(gcDocument, gcComponent, bPreview)
        {
            bool bConstructed = false;
            try
            {
            mLinesBefore = new List<Line3d>();
            mLinesAfter = new List<Line3d>();
            mgcWorkAxes = new List<FreewayWorkAxis>();

            // Copies the references one by one, so the axis objects themselves are shared with the
            // caller while the list is not.
            for (int i = 0; i < gcWorkAxes.Count; i++)
            {
                mgcWorkAxes.Add(gcWorkAxes[i]);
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
            // On repeat runs the before lines are left as first captured, which keeps undo
            // pointing at the true original position.
            if (mTransaction == null)
            {
                mLinesBefore.Clear();

                for (int i = 0; i < mgcWorkAxes.Count; i++)
                {
                    FreewayWorkAxis pgcWorkAxis = mgcWorkAxes[i];
                    mLinesBefore.Add(((WorkAxis)pgcWorkAxis).Location);
                }
            }
        }

        public override void PostExecute(ref FreewayStatus stat)
        {
            // Clearing and refilling keeps the same list object that the transaction already
            // holds, so the transaction sees the new lines in every case.
            mLinesAfter.Clear();
            for (int i = 0; i < mgcWorkAxes.Count; i++)
            {
                FreewayWorkAxis pgcWorkAxis = mgcWorkAxes[i];
                mLinesAfter.Add(((WorkAxis)pgcWorkAxis).Location);
            }

            if (mTransaction == null)
            {
                // The transaction receives these list references rather than copies, tying its
                // undo and redo state to this request's lists.
                mTransaction = new FIMoveWorkAxisTransaction(mTransactionManager, GetFreewayDocument(), mgcWorkAxes, mLinesBefore, mLinesAfter, GetPreviewFlag());
            }
            else
            {
                // The preview flag is refreshed on each later run, because it can differ from the
                // one in effect when the transaction was created.
                mTransaction.Preview = GetPreviewFlag();
                mTransactionManager.AddToMultiTransaction(mTransaction, false);
                mTransaction.SetLinesAfter(mLinesAfter);
            }
            // Called after every run, including preview runs, once the after lines have been
            // recorded.
            UpdateAssemblyConstraints(stat);
        }

        /// <summary>
        /// Takes effect only at the next Execute; lines that have already been set are not moved
        /// again.
        /// </summary>
        public void SetTransformationMatrix(Matrix3d transformationMatrix)
        {
            mTransformationMatrix = transformationMatrix;
        }

        public override void Execute(ref FreewayStatus stat)
        {
            for (int i = 0; i < mgcWorkAxes.Count; i++)
            {
                FreewayWorkAxis pgcWorkAxis = mgcWorkAxes[i];
                // For example, with a translation of (10,0,0) on the first run and then (20,0,0)
                // set before a second run, the axis ends 20 units from where it started, not 30,
                // because each run starts from mLinesBefore[i].
                pgcWorkAxis.SetNewGeometry((Line3d)mLinesBefore[i].transformBy(mTransformationMatrix));
            }
        }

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
