using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This class holds the logic for creating Work Points and Work Planes from Axis and Faces
    /// </summary>
    // DE21829    
    public class FIFaceAxisWorkPointRequest : FIWorkGeometryRequest
    {
        // Constructor: Initialize the private members
        public FIFaceAxisWorkPointRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, 
            List<PathedObject> pFaces, List<PathedObject> pPlanes, 
            List<PathedObject> pAxes, List<PathedObject> pSketchLines)
            : base(gcDocument, gcComponent)
        {
            // All four lists are kept by reference, and none of them is checked for null here.
            try
            {
                mFaces = pFaces;
                mPlanes = pPlanes;
                mAxes = pAxes;
                mSketchLines = pSketchLines;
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
        /// Runs the command: a work point where the first work axis or sketch line meets the
        /// first planar face or work plane. A line along the plane meets it nowhere and adds
        /// nothing.
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            FreewayComponent gcComponent = GetFreewayComponent();
            BoundedPlane gcPlane = null;
            Line3d gcLine = null;

            // The plane and the line in root assembly coords, faces before work planes.
            if (mFaces.Count > 0)
            {
                FreewayProviderInformationForFace gcFaceProvider = ((Entity)mFaces[0].Object).ProviderInformation as FreewayProviderInformationForFace;
                BoundedPlane facePlane = null == gcFaceProvider ? null : FIBodyUtility.GetPlaneInfo(gcFaceProvider.mFaceID);
                if (null != facePlane)
                    gcPlane = (BoundedPlane)facePlane.transformBy(new FreewayOccurrencePath(mFaces[0]).NetTransformation);
            }
            if (null == gcPlane && mPlanes.Count > 0)
                gcPlane = (BoundedPlane)((WorkPlane)mPlanes[0].Object).Location.transformBy(new FreewayOccurrencePath(mPlanes[0]).NetTransformation);
            if (mAxes.Count > 0)
                gcLine = (Line3d)((WorkAxis)mAxes[0].Object).Location.transformBy(new FreewayOccurrencePath(mAxes[0]).NetTransformation);
            else if (mSketchLines.Count > 0)
            {
                SketchLine gcSketchLine = (SketchLine)mSketchLines[0].Object;
                gcLine = (Line3d)((Line3d)gcSketchLine.Line3d.transformBy(gcSketchLine.Sketch.Transform)).transformBy(new FreewayOccurrencePath(mSketchLines[0]).NetTransformation);
            }

            Point3d gcIntersectionPoint = Point3d.kOrigin;
            if (null == gcPlane || null == gcLine || !gcLine.intersectWith((PlanarEnt)gcPlane, ref gcIntersectionPoint, Tol.defaultTol))
                return;

            // Bring the point into the active component's coords
            Matrix3d mCompTransform = GetActiveComponentTransform();
            mCompTransform.invert();
            FreewayWorkPoint gcFreewayWorkPoint = new FreewayWorkPoint(gcComponent, mCompTransform * gcIntersectionPoint);
            gcComponent.WorkFeatures.Add(gcFreewayWorkPoint);
            FIWorkpointTransaction gcTransaction = new FIWorkpointTransaction(GetFreewayDocument(), gcFreewayWorkPoint, GetPreviewFlag());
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
            // The finally makes sure the base is disposed even if freeing managed resources
            // throws.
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
                base.Dispose( false );
            }
        }
        #endregion

        #region private members 
        /// <summary>
        /// references to the topology objects
        /// </summary>
        private List<PathedObject> mFaces;
        private List<PathedObject> mPlanes;
        private List<PathedObject> mAxes;
        private List<PathedObject> mSketchLines;
        #endregion
    }
}
