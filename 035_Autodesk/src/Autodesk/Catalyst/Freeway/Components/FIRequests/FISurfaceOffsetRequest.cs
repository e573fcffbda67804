/*
 * Collects an offset distance and face lists for a surface offset operation, then turns the
 * affected bodies into offset features. The constructor sets defaults and turns on
 * SetSMIManagedHistory. PopulateFeatureData walks each affected component that has a feature
 * transaction and adds one offset feature per component, carrying the stored offset and the faces
 * selected for that component.
 */
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public partial class FISurfaceOffsetRequest : FIToolCreatingFeatureModificationRequest
    {
        public FISurfaceOffsetRequest(Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayDocument gcDocument, Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent, [MarshalAs(UnmanagedType.U1)] bool bForPreview) : base(gcDocument, gcComponent, bForPreview)
        {
            // success is set only after the last setup step, so if any step throws, the finally
            // disposes the base before the exception leaves the constructor.
            bool success = false;
            try
            {
                mOffsetValue = 0.0;
                mFaceListArray = new List<List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>>();
                SetSMIManagedHistory(true);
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
        /// Returns the face lists and offset to the same state the constructor leaves them in.
        /// </summary>
        public override void ResetAllParameters()
        {
            mFaceListArray.Clear();
            mOffsetValue = 0.0;
        }

        public void AddFaceList(List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> gcFaceList)
        {
            // Empty lists are ignored; a non-empty list is stored by reference, so the caller's
            // later edits show up in it.
            if (gcFaceList.Count > 0)
                mFaceListArray.Add(gcFaceList);
        }

        public void SetOffset(double Thickness)
        {
            mOffsetValue = Thickness;
        }

        public override void PopulateFeatureData()
        {
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewaySurfaceOffsetFeature freewaySurfaceOffsetFeature;
            Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent gcComponent;
            Autodesk.Catalyst.Freeway.Components.FITransaction.FIFreewayFeatureTransaction mFreewayFeatureTransaction = null;
            List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> gcSelectedFaceList;

            gcSelectedFaceList = null;
            // A component with no entry in mgcFreewayFeatureTransactions is skipped. The others
            // get a feature even when no faces are populated for it.
            foreach (Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewayComponent obj in this.mgcAffectedComponentBodyIds.Keys)
            {
                gcComponent = obj;
                mFreewayFeatureTransaction = null;
                if (mgcFreewayFeatureTransactions.TryGetValue(gcComponent, out mFreewayFeatureTransaction))
                {
                    freewaySurfaceOffsetFeature = new Autodesk.Catalyst.Freeway.PlugIns.Objects.FreewaySurfaceOffsetFeature(gcComponent);
                    // The feature takes the component's current feature id; the offset value is
                    // copied in before it is added.
                    freewaySurfaceOffsetFeature.FeatureId = gcComponent.CurFeatureId;
                    freewaySurfaceOffsetFeature.SetOffset(mOffsetValue);
                    List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType> gcAffectedFaceList = null;
                    gcSelectedFaceList = null;
                    if (this.mgcAffectedComponentBodyIds.TryGetValue(gcComponent, out gcSelectedFaceList))
                        FIFeatureUtil.PopulateFeatureFaces(gcSelectedFaceList, freewaySurfaceOffsetFeature, ref gcAffectedFaceList);
                    gcComponent.AddFeature(freewaySurfaceOffsetFeature);
                    mFreewayFeatureTransaction.SetFeatureAdded(freewaySurfaceOffsetFeature);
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
        /// Non-empty face lists added through AddFaceList, one entry per call.
        /// </summary>
        List<List<Autodesk.Catalyst.Freeway.Components.FITag.TagIdType>> mFaceListArray;
        double mOffsetValue;
    }
}
