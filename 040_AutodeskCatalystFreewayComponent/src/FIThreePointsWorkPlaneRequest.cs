/*
 * Builds one work plane through points gathered from three picked sources: work points, sketch
 * points and body vertices. Execute converts each pick to a position in assembly space using its
 * occurrence transform. Sketch points are first placed by their sketch's transform, and vertices
 * take their first stored coordinate. The combined list goes to
 * FIModelingUtil.GetThreePointsPlaneInfo. A resulting plane is mapped into the active component's
 * space, added to the component's WorkFeatures and followed by a FIWorkplaneTransaction with the
 * preview flag.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Storage;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Entity = Autodesk.Catalyst.Components.Body.Objects.Entity;
using Vertex = Autodesk.Catalyst.Components.Body.Objects.Vertex;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIThreePointsWorkPlaneRequest : FIWorkGeometryRequest
    {
        /// <summary>
        /// All three lists must be non-null because Execute reads each Count; they are kept by
        /// reference.
        /// </summary>
        public FIThreePointsWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
                                                    List<PathedObject> pPoints,
                                                    List<PathedObject> pSketchPoints,
                                                    List<PathedObject> pVertexPoints)
            : base(gcDocument, gcComponent)
        {
            mPoints = pPoints;
            mSketchPoints = pSketchPoints;
            mVertexPoints = pVertexPoints;
        }
        #region Override Methods

        public override void Execute(ref FreewayStatus status)
        {
            GetFreewayDocument();
            FreewayComponent gcComponent = GetFreewayComponent();
            Matrix3d activeComponentTransform = Matrix3d.Identity;
            BoundedPlane bdPlane = null;
            int counter = mVertexPoints.Count + mSketchPoints.Count;
            // At least three picks are needed in total across all lists. For example, one work
            // point plus two vertices passes, while two picks of any kind leave bdPlane null and
            // nothing is created.
            if ((mPoints.Count + counter) > 2)
            {
                // Points are appended in list order: work points, then sketch points, then
                // vertices. The capacity of 3 is only a starting size, so more picks still fit.
                List<Point3d> pt3dList = new List<Point3d>(3);
                foreach (PathedObject prObj in mPoints)
                {
                    // Each point is moved by its own picked object's occurrence transform.
                    activeComponentTransform = new FreewayOccurrencePath(prObj).NetTransformation;
                    Point3d ptWP = ((WorkPoint)prObj.Object).Location;
                    pt3dList.Add(activeComponentTransform * ptWP);
                }

                foreach (PathedObject prObj in mSketchPoints)
                {
                    activeComponentTransform = new FreewayOccurrencePath(prObj).NetTransformation;
                    // The sketch point is cast to SketchGeometry to reach its Sketch. Its Position
                    // is local to that sketch, so the sketch transform applies before the
                    // occurrence transform.
                    Matrix3d matSkGeom = ((SketchGeometry)((SketchPoint)prObj.Object)).Sketch.Transform;
                    Point3d ptSkGeom = ((SketchPoint)prObj.Object).Position;
                    Point3d ptTransformed = matSkGeom * ptSkGeom;
                    pt3dList.Add(activeComponentTransform * ptTransformed);
                }

                foreach (PathedObject prObj in mVertexPoints)
                {
                    activeComponentTransform = new FreewayOccurrencePath(prObj).NetTransformation;
                    // Only the first entry of the vertex payload's Coordinates is used, widened
                    // from single to double precision.
                    Point3f ptVert = ((Vertex)prObj.Object).Payload.Coordinates[0];
                    Point3d ptWP = new Point3d(ptVert.x, ptVert.y, ptVert.z);
                    pt3dList.Add(activeComponentTransform * ptWP);
                }

                bdPlane = FIModeling.FIModelingUtil.GetThreePointsPlaneInfo(pt3dList);
            }
            // A null result, either from too few points or from GetThreePointsPlaneInfo, ends
            // Execute without adding a plane.
            if (bdPlane != null)
            {
                Matrix3d activeComponentTransform1 = GetActiveComponentTransform();
                activeComponentTransform1.invert();
                // The points already carry their occurrence transforms; the inverse active
                // transform brings the plane into the active component's space.
                Matrix3d matrix = activeComponentTransform1;
                BoundedPlane bdPlane1 = (BoundedPlane)bdPlane.transformBy(matrix);
                FreewayWorkPlane fwPlane = new FreewayWorkPlane(gcComponent, bdPlane1);
                if (fwPlane != null)
                {
                    gcComponent.WorkFeatures.Add(fwPlane);

                    FIWorkplaneTransaction trans =
                                new FIWorkplaneTransaction(GetFreewayDocument(),
                                                           fwPlane, GetPreviewFlag());
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Nothing request-specific is released; both branches hand the disposing flag to the base
        /// class.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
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
        #endregion

        #region Member Variables
        List<PathedObject> mPoints;
        List<PathedObject> mSketchPoints;
        List<PathedObject> mVertexPoints;
        #endregion
    }
}
