/*
 * Moves or scales a fixed set of work planes as a modification request with an undo record. The
 * constructor that takes a center and a factor sets scale mode; the one that takes a matrix sets
 * transform mode, and Execute picks between them on mIsScale. PreExecute records each plane's
 * current bounded plane once, before a transaction exists, and Execute always starts from that
 * record, so runs do not accumulate. PostExecute records the results, then creates the
 * FIMoveWorkPlaneTransaction or, on later runs, re-adds it to the manager's multi-transaction with
 * the new after planes, and then updates assembly constraints. The expected order of calls is
 * PreExecute, Execute, PostExecute.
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
    public class FIMoveWorkPlaneRequest : FIModificationRequest
    {
        #region members

        /// <summary>
        /// Index j holds the plane of mgcWorkPlanes[j] as first recorded.
        /// </summary>
        List<BoundedPlane> mPlanesBefore;
        List<BoundedPlane> mPlanesAfter;
        List<FreewayWorkPlane> mgcWorkPlanes;
        /// <summary>
        /// Left unassigned by the scale constructor; it is read only in transform mode.
        /// </summary>
        Matrix3d mTransformationMatrix;
        Point3d mScaleCenter;
        double mScaleFactor;
        /// <summary>
        /// Set once by the chosen constructor and never changed afterwards, so a request stays in
        /// one mode for its whole life.
        /// </summary>
        bool mIsScale;

        /// <summary>
        /// Null until the first PostExecute; its presence stops PreExecute from taking a new
        /// snapshot.
        /// </summary>
        FIMoveWorkPlaneTransaction mTransaction;

        #endregion members

        #region constructors and destructors

        /// <summary>
        /// Scale mode: every plane is scaled by scaleFactor about scaleCenter.
        /// </summary>
        public FIMoveWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<FreewayWorkPlane> gcWorkPlanes, Point3d scaleCenter, double scaleFactor, bool bPreview)
            : base(gcDocument, gcComponent, bPreview)
        {
            bool bConstructed = false;
            try
            {
            mPlanesBefore = new List<BoundedPlane>();
            mPlanesAfter = new List<BoundedPlane>();
            mgcWorkPlanes = new List<FreewayWorkPlane>();

            // Copies the references, so the caller's list can change afterwards without changing
            // which planes are moved.
            for (int i = 0; i < gcWorkPlanes.Count; i++)
            {
                mgcWorkPlanes.Add(gcWorkPlanes[i]);
            }
            mScaleCenter = scaleCenter;
            mScaleFactor = scaleFactor;
            mIsScale = true;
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

        /// <summary>
        /// Transform mode: every plane is transformed by transformationMatrix, which can be
        /// replaced later through SetTransformationMatrix.
        /// </summary>
        public FIMoveWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<FreewayWorkPlane> gcWorkPlanes, Matrix3d transformationMatrix, bool bPreview)
            : base(gcDocument, gcComponent, bPreview)
        {
            bool bConstructed = false;
            try
            {

            mPlanesBefore = new List<BoundedPlane>();
            mPlanesAfter = new List<BoundedPlane>();
            mgcWorkPlanes = new List<FreewayWorkPlane>();

            for (int i = 0; i < gcWorkPlanes.Count; i++)
            {
                mgcWorkPlanes.Add(gcWorkPlanes[i]);
            }

            mTransformationMatrix = transformationMatrix;
            mIsScale = false;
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
            // A snapshot is taken only on the first run, so undo always returns planes to where
            // they were before any run of this request.
            if (mTransaction == null)
            {
                mPlanesBefore.Clear();

                for (int i = 0; i < mgcWorkPlanes.Count; i++)
                {
                    FreewayWorkPlane pgcWorkPlanes = mgcWorkPlanes[i];
                    mPlanesBefore.Add(((WorkPlane)pgcWorkPlanes).Location);
                }
            }

        }

        public override void PostExecute(ref FreewayStatus stat)
        {
            // The same list object is refilled, and it is the one the transaction already holds,
            // so its after state follows.
            mPlanesAfter.Clear();
            for (int i = 0; i < mgcWorkPlanes.Count; i++)
            {
                FreewayWorkPlane pgcWorkPlane = mgcWorkPlanes[i];
                mPlanesAfter.Add(((WorkPlane)pgcWorkPlane).Location);
            }

            if (mTransaction == null)
            {
                // Passes the list references rather than copies, so the transaction shares this
                // request's before and after lists.
                mTransaction = new FIMoveWorkPlaneTransaction(mTransactionManager, GetFreewayDocument(), mgcWorkPlanes, mPlanesBefore, mPlanesAfter, GetPreviewFlag());
            }
            else
            {
                // On later runs the preview flag is brought up to date before the transaction is
                // added again.
                mTransaction.Preview = GetPreviewFlag();
                mTransactionManager.AddToMultiTransaction(mTransaction, false);
                mTransaction.SetPlanesAfter(mPlanesAfter);
            }

            // Runs after every PostExecute, once the after planes have been recorded.
            UpdateAssemblyConstraints(stat);
        }

        /// <summary>
        /// Execute reads mTransformationMatrix only in transform mode, so calling this on a scale
        /// request leaves the result unchanged.
        /// </summary>
        public void SetTransformationMatrix(Matrix3d transformationMatrix)
        {
            mTransformationMatrix = transformationMatrix;
        }

        /// <summary>
        /// Planes are set from mPlanesBefore[j], so PreExecute must have filled it with one entry
        /// per plane or indexing throws.
        /// </summary>
        public override void Execute(ref FreewayStatus stat)
        {
            for (int j = 0; j < mgcWorkPlanes.Count; j++)
            {
                FreewayWorkPlane pgcWorkPlane = mgcWorkPlanes[j];

                if (mIsScale == true)
                {
                    // The scale center and factor are fixed at construction, so repeated runs
                    // produce the same planes each time.
                    pgcWorkPlane.SetNewGeometry((BoundedPlane)mPlanesBefore[j].scaleBy(mScaleFactor, mScaleCenter));
                }
                else
                {
                    // With a translation of (0,0,5) and then (0,0,8) set before a second run, the
                    // plane ends 8 units from where it started, not 13.
                    pgcWorkPlane.SetNewGeometry((BoundedPlane)mPlanesBefore[j].transformBy(mTransformationMatrix));
                }
            }
        }

        /// <summary>
        /// Forwards the disposing flag to the base class; this class holds nothing of its own to
        /// release.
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
