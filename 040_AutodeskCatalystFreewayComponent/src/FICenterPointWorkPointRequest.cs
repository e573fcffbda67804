using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This class holds the logic for Faces based Workpoint creation.
    /// </summary>
    // DE21452
    public class FICenterPointWorkPointRequest : FIWorkGeometryRequest
    {
        // Constructor: Initialize the private members
        public FICenterPointWorkPointRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, 
            List<PathedObject> pEdges, List<PathedObject> pFaces)
            : base(gcDocument, gcComponent)
        {
            // Both lists are kept by reference, and neither is checked for null.
            try
            {
                mEdges = pEdges;
                mFaces = pFaces;
            }
            catch
            {
                // release resources, then pass the failure on
                base.Dispose(true);
                // Rethrowing after disposing the base passes on the original failure.
                throw;
            }
        }        

        /// <summary>
        /// Runs the command: a work point at the centre of each circular edge and of each
        /// spherical face.
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            FreewayComponent gcComponent = GetFreewayComponent();
            List<Point3d> gcCenterPoints = new List<Point3d>();

            foreach (PathedObject ppEdge in mEdges)
            {
                FreewayProviderInformationForEdge gcEdgeProvider = ((Entity)ppEdge.Object).ProviderInformation as FreewayProviderInformationForEdge;
                Point3d center = new Point3d();
                Vector3d axis = new Vector3d();
                double radius = 0.0;
                if (null != gcEdgeProvider && FIBodyUtility.IsEdgeCircular(gcEdgeProvider.mEdgeID)
                    && FIBodyUtility.GetCircularEdgeDefinition(gcEdgeProvider.mEdgeID, ref center, ref axis, ref radius))
                {
                    gcCenterPoints.Add(new FreewayOccurrencePath(ppEdge).NetTransformation * center);
                }
            }
            foreach (PathedObject ppFace in mFaces)
            {
                FreewayProviderInformationForFace gcFaceProvider = ((Entity)ppFace.Object).ProviderInformation as FreewayProviderInformationForFace;
                Point3d center = new Point3d();
                double radius = 0.0;
                if (null != gcFaceProvider && FIBodyUtility.IsFaceSpherical(gcFaceProvider.mFaceID))
                {
                    FIBodyUtility.GetSphereDefinition(gcFaceProvider.mFaceID, ref center, ref radius);
                    gcCenterPoints.Add(new FreewayOccurrencePath(ppFace).NetTransformation * center);
                }
            }

            // All points are in root assembly coords; bring them into the active component's coords
            Matrix3d mCompTransform = GetActiveComponentTransform();
            mCompTransform.invert();
            foreach (Point3d gcCenterPoint in gcCenterPoints)
            {
                FreewayWorkPoint gcFreewayWorkPoint = new FreewayWorkPoint(gcComponent, mCompTransform * gcCenterPoint);
                gcComponent.WorkFeatures.Add(gcFreewayWorkPoint);
                FIWorkpointTransaction gcTransaction = new FIWorkpointTransaction(GetFreewayDocument(), gcFreewayWorkPoint, GetPreviewFlag());
            }
        }

        #region Dispose()

        /// <summary>
        /// Finalize and dispose of this Command.
        /// </summary>
        /// <param name="disposing">
        /// True to free both managed and unmanged resources, and to reclaim the memory in memory in addition to
        /// the resources.
        /// </param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Dispose(false) from the finalizer passes only unmanaged cleanup on to the base.
            if (disposing)
            {
                try
                {
                    // free managed resources
                }
                finally
                {
                    // call base last
                    base.Dispose(true);
                }
            }
            else
            {
                // free unmanaged resources only
                base.Dispose(false);
            }
        }
        #endregion

        #region private members 
        /// <summary>
        /// references to the topology objects
        /// </summary>
        private List<PathedObject> mEdges;
        private List<PathedObject> mFaces;
        #endregion
    }
}
