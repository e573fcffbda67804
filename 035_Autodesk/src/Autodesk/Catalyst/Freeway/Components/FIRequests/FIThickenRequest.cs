/*
 * Collects a thickness, a both-sides flag and face lists for a thicken operation, then creates
 * thicken features for the affected bodies. The constructor sets zero thickness and one-sided
 * defaults, and ResetAllParameters restores them. PopulateFeatureData goes through each affected
 * component that has a feature transaction and builds a thicken feature with the stored thickness.
 * It adds the feature and registers it with the transaction only when face population produced at
 * least one affected face.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public partial class FIThickenRequest : FIToolCreatingFeatureModificationRequest
    {
        public FIThickenRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview) : base(gcDocument, gcComponent, bForPreview)
        {
            // success is set last, so a throw during setup disposes the base in the finally before
            // the exception leaves the constructor.
            bool success = false;
            try
            {
                mThickness = 0.0;
                mFaceListArray = new List<List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>>();
                mbBothSideThicken = false;
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Restores the constructor defaults: no face lists, zero thickness, one-sided.
        /// </summary>
        public override void ResetAllParameters()
        {
            mFaceListArray.Clear();
            mThickness = 0.0;
            mbBothSideThicken = false;
        }

        public void AddFaceList(List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> gcFaceList)
        {
            // Empty lists are ignored; non-empty ones are kept by reference, so the caller's later
            // edits show up in them.
            if (gcFaceList.Count > 0)
                mFaceListArray.Add(gcFaceList);
        }

        /// <summary>
        /// Overwrites both values together; the later call wins.
        /// </summary>
        public void SetThickness(double Thickness, [MarshalAs(UnmanagedType.U1)] bool bBothSideThicken)
        {
            mThickness = Thickness;
            mbBothSideThicken = bBothSideThicken;
        }

        public override void PopulateFeatureData()
        {
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayThickenFeature freewayThickenFeature;
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent;

            Autodesk.Catalyst.Freeway.Components.FITransaction.FIFreewayFeatureTransaction mFreewayFeatureTransaction = null;
            List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> gcSelectedFaceList;

            gcSelectedFaceList = null;
            foreach (Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent obj in this.mgcAffectedComponentBodyIds.Keys)
            {
                gcComponent = obj;
                mFreewayFeatureTransaction = null;
                // A component with no transaction is skipped, and no feature is built for it.
                if (mgcFreewayFeatureTransactions.TryGetValue(gcComponent, out mFreewayFeatureTransaction))
                {
                    freewayThickenFeature = new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayThickenFeature(gcComponent);
                    freewayThickenFeature.FeatureId = gcComponent.CurFeatureId;
                    // Only the thickness is copied onto the feature here; the feature id is the
                    // component's current one.
                    freewayThickenFeature.SetThickness(mThickness);
                    List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> gcAffectedFaceList = null;
                    gcSelectedFaceList = null;
                    if (this.mgcAffectedComponentBodyIds.TryGetValue(gcComponent, out gcSelectedFaceList))
                        FIFeatureUtil.PopulateFeatureFaces(gcSelectedFaceList, freewayThickenFeature, ref gcAffectedFaceList);

                    // Guards against an empty result: the feature is added and recorded only when
                    // PopulateFeatureFaces returned affected faces. With none (a null or empty
                    // list), the built feature is dropped.
                    if (gcAffectedFaceList != null && gcAffectedFaceList.Count > 0)
                    {
                        gcComponent.AddFeature(freewayThickenFeature);
                        mFreewayFeatureTransaction.SetFeatureAdded(freewayThickenFeature);
                    }
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            // No resources of its own; both branches only pass the same flag to the base.
            if (b)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        /// <summary>
        /// Non-empty face lists added one per AddFaceList call; emptied by ResetAllParameters.
        /// </summary>
        List<List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>> mFaceListArray;
        double mThickness;
        bool mbBothSideThicken;
    }
}
