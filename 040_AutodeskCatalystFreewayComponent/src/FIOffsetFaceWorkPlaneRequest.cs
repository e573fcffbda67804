/*
 * Creates offset work planes on the target component from three kinds of picked input, handled one
 * after another: existing work planes, model faces and sketch geometry. For each input Execute
 * derives a bounded plane in that input's local space and translates it by mOffsetDistance. It
 * then maps the plane with the product of the inverted active component transform and the input's
 * occurrence transform. The result is added to the component's WorkFeatures, followed by a
 * FIWorkplaneTransaction using the preview flag. Each input yields its own work plane, so picking
 * two faces makes two planes, and the local bdPlane is reused across all three loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Storage;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;
using Autodesk.Catalyst.Components.Interfaces;
using Entity = Autodesk.Catalyst.Components.Body.Objects.Entity;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIOffsetFaceWorkPlaneRequest : FIWorkGeometryRequest
    {
        /// <summary>
        /// All three lists must be non-null, since Execute reads each Count, but any of them may be
        /// empty. They are stored by reference, together with the signed offset distance.
        /// </summary>
        public FIOffsetFaceWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
                                                    List<PathedObject> pFaces, List<PathedObject> pWorkPlanes,
                                                    List<PathedObject> pSketchGeometries, double offsetDistance)
            : base(gcDocument, gcComponent)
        {
            mFaces = pFaces;
            mWorkPlanes = pWorkPlanes;
            mSketchGeometries = pSketchGeometries;
            mOffsetDistance = offsetDistance;
        }
        #region Override Methods

        public override void Execute(ref FreewayStatus status)
        {
            GetFreewayDocument();
            FreewayComponent gcComponent = GetFreewayComponent();
            Matrix3d activeComponentTransform = Matrix3d.Identity;
            // With no component, Execute returns without creating anything or touching status.
            if (gcComponent != null)
            {
                BoundedPlane bdPlane;
                // If we have any work plane to offset.
                if (0 < mWorkPlanes.Count)
                {
                    // Each entry's Object must be a FreewayWorkPlane, otherwise the cast throws
                    // InvalidCastException.
                    for (int mWorkPlanesIndex = 0; mWorkPlanesIndex < mWorkPlanes.Count;
                         ++mWorkPlanesIndex)
                    {
                        // Getting the location from Work Plane.
                        bdPlane = ((FreewayWorkPlane)mWorkPlanes[mWorkPlanesIndex].Object).Location;
                        // Getting the transformation of the BP.
                        Matrix3d WPTransformation = new FreewayOccurrencePath(mWorkPlanes[mWorkPlanesIndex]).NetTransformation;
                        if (bdPlane != null)
                        {
                            // The plane that is actually offset comes from GetResizedBoundedPlane,
                            // given the document and the picked FreewayWorkPlane; Location only
                            // decides whether the entry is processed.
                            bdPlane = FIModeling.FIModelingUtil.GetResizedBoundedPlane(GetFreewayDocument(),
                                                                        ((FreewayWorkPlane)
                                                                        mWorkPlanes[mWorkPlanesIndex].Object));
                            // The offset is applied before the occurrence and active transforms,
                            // while the plane is still in the picked work plane's own space.
                            BoundedPlane bdOffset = (BoundedPlane) bdPlane.translateBy(mOffsetDistance);
                            Matrix3d InvTransActCompo = GetActiveComponentTransform();
                            InvTransActCompo.invert();
                            // Here, as in the face branch, the occurrence transform is applied
                            // first and the inverse active transform after it; keep this order
                            // when editing, as matrix products do not commute.
                            Matrix3d BPTransComAct = (InvTransActCompo*WPTransformation);
                            // BPTransComAct carries the offset plane from the picked work plane's
                            // occurrence into the active component's space.
                            BoundedPlane newBP = (BoundedPlane)bdOffset.transformBy(BPTransComAct);
                            FreewayWorkPlane fwPlane = new FreewayWorkPlane(gcComponent, newBP);
                            if (fwPlane != null)
                            {
                                gcComponent.WorkFeatures.Add(fwPlane);
                                FIWorkplaneTransaction trans =
                                    new FIWorkplaneTransaction(GetFreewayDocument(),
                                                               fwPlane, GetPreviewFlag());
                            }
                        }
                    }
                }
                // Faces are processed after all work planes, each face producing its own plane.
                if (0 < mFaces.Count)
                {
                    // We have faces and we want to offset
                    for (int mFacesIndex = 0; mFacesIndex < mFaces.Count;
                         ++mFacesIndex)
                    {
                        // Each face entry must hold a FreewayFace. faceTransformation is its
                        // occurrence transform and is used later by both the sheet and the solid
                        // paths.
                        FreewayFace faceObject = (FreewayFace)mFaces[mFacesIndex].Object;
                        Matrix3d faceTransformation = new FreewayOccurrencePath(mFaces[mFacesIndex]).NetTransformation;
                        // Sheet bodies take their plane from the owning sketch, and that cast
                        // requires the body's Owner to be a Sketch. Any other body type uses the
                        // face's plane info from FIBodyUtility.
                        if (((FreewayBody) faceObject.Payload.Body).BodyType == FreewayBodyType.Sheet)
                        {
                            // Get the transformation of the Face and the transformtion of the closed curve;
                            Matrix3d faceTrans = ((Sketch)faceObject.Payload.Body.Owner).Transform;
                            // The body's axis-aligned box, taken with the identity matrix, gives
                            // min and max corners in the body's local space. distMinMax is the box
                            // diagonal; e.g. corners (0,0,0) and (3,4,0) give 5.
                            BoundBlock3d boundBlockcurveTrans =
                                new BoundBlock3d(faceObject.Payload.Body.GetOrthoBoundingBlock(Matrix3d.Identity));
                            Point3d min = default(Point3d);
                            Point3d max = default(Point3d);
                            boundBlockcurveTrans.getMinMaxPoints(ref min, ref max);
                            double distMinMax = min.distanceTo(max);
                            // we need to scale the plane to be a little bit bigger than
                            // the body size.
                            Plane planeBody = new Plane();
                            planeBody = (Plane) planeBody.scaleBy(distMinMax, Point3d.kOrigin);
                            // 3 - Transform the plane based on the CC Tranformation.
                            planeBody = (Plane) planeBody.transformBy(faceTrans);
                            // The min corner goes through the same sketch transform as the plane,
                            // so the new bounded plane is anchored at that corner and spans the
                            // sketch's U and V directions.
                            Point3d ptNewMinTransformed = faceTrans*min;
                            // 4 - get the vectors U and V from the plane transformed.
                            Vector3d directV = planeBody.directionV;
                            Vector3d directU = planeBody.directionU;
                            bdPlane = new BoundedPlane(ptNewMinTransformed, directU, directV);
                        }
                        else // normal body..
                        {
                            // Making sure the type of the provider information.
                            FreewayProviderInformationForFace providerInformation =
                                (FreewayProviderInformationForFace)((Entity)mFaces[mFacesIndex].Object).ProviderInformation;
                            // The face's ProviderInformation must be a
                            // FreewayProviderInformationForFace; its mFaceID keys both the plane
                            // lookup and the bounding-box lookup.
                            BoundedPlane bccPlane =
                                Freeway.Components.FIBodyUtil.FIBodyUtility.GetPlaneInfo(providerInformation.mFaceID);
                            // get the Bounding box to know if we need to translate the plane.
                            BoundBlock3d faceBoundBlock =
                                Freeway.Components.FIBodyUtil.FIBodyUtility.GetBoundingBox(providerInformation.mFaceID);
                            Point3d max = default(Point3d);
                            Point3d min = default(Point3d);
                            faceBoundBlock.getMinMaxPoints(ref min, ref max);
                            // Get the center of the bounding box face.
                            var ptCenterInside = new Point3d((max.x + min.x)*0.5,
                                                             (max.y + min.y)*0.5, (max.z + min.z)*0.5);
                            Point3d ptProjectedPointOnPlane = Point3d.kOrigin;
                            // Projecting the box center onto the face's supporting plane gives a
                            // point on that plane near the middle of the face.
                            ProjectionUtil.ProjectPoint3d(ptCenterInside, new Plane(bccPlane.pointOnPlane, bccPlane.normal),
                                                      out ptProjectedPointOnPlane);
                            // We need to transform the point to the Active component.
                            Point3d ptCenterProjectedPointOnPlate = faceTransformation*ptProjectedPointOnPlane;
                            Vector3d theVec = new Vector3d(ptProjectedPointOnPlane, bccPlane.pointOnPlane);
                            // Get the vector for the translation.
                            Vector3d vectorplaneTotranslate = new Vector3d(bccPlane.Center, ptProjectedPointOnPlane);
                            // Translating by the vector from the plane's Center to the projected
                            // point recenters the plane on the face. For example, Center (0,0,0)
                            // and projected point (5,2,0) move it by (5,2,0).
                            bdPlane = (BoundedPlane) bccPlane.translateBy(vectorplaneTotranslate);
                        }
                        // Both the sheet and the solid paths assign bdPlane before this test, so
                        // it never holds a value left over from the work-plane loop.
                        if (bdPlane != null)
                        {
                            // Get the Part/Entity owner of the face.
                            FreewayBody ownerBody = (FreewayBody) faceObject.Payload.Body;
                            BoundedPlane volumeTransBdPlane = (BoundedPlane) bdPlane.translateBy(mOffsetDistance);
                            Matrix3d InvTransActCompo = GetActiveComponentTransform();
                            InvTransActCompo.invert();
                            // The face is in Acttive Component.
                            Matrix3d faceTransComAct = (InvTransActCompo*faceTransformation);
                            BoundedPlane newBP = (BoundedPlane)volumeTransBdPlane.transformBy(faceTransComAct);
                            Point3d origin = newBP.Center;
                            // Only face-derived planes are enlarged. Scaling by 1.2 about the
                            // plane's own center grows it by 20% without moving it, e.g. a 50-unit
                            // side becomes 60.
                            BoundedPlane resizedPlane = (BoundedPlane) newBP.scaleBy(1.2, origin);
                            FreewayWorkPlane fwPlane = new FreewayWorkPlane(gcComponent, resizedPlane);
                            if (fwPlane != null)
                            {
                                gcComponent.WorkFeatures.Add(fwPlane);
                                FIWorkplaneTransaction trans =
                                    new FIWorkplaneTransaction(GetFreewayDocument(),
                                                               fwPlane, GetPreviewFlag());
                            }
                        }
                    }
                }
                // Sketch geometries are handled last, after all work planes and faces.
                if (0 < mSketchGeometries.Count)
                {
                    // We have a closed curves and we want to offset like surface
                    for (int mSketchGeometryIndex = 0; mSketchGeometryIndex < mSketchGeometries.Count;
                         ++mSketchGeometryIndex)
                    {
                        // Each entry must hold a SketchGeometry. Its plane is built as in the
                        // sheet-face path: the geometry's box diagonal sizes a default plane, the
                        // sketch transform orients it, and the transformed min corner anchors it.
                        SketchGeometry objCurve =
                            (SketchGeometry)mSketchGeometries[mSketchGeometryIndex].Object;
                        // Get the transformation of the Face and the transformtion of the closed curve;
                        Matrix3d wp = objCurve.Sketch.Transform;
                        Matrix3d curveTrans;
                        BoundBlock3d boundBlockcurveTrans =
                            new BoundBlock3d(objCurve.GetOrthoBoundingBlock(Matrix3d.Identity));
                        // Getting the transformation.
                        curveTrans = new FreewayOccurrencePath(mSketchGeometries[mSketchGeometryIndex])
                            .NetTransformation;
                        Point3d max = default(Point3d);
                        Point3d min = default(Point3d);
                        boundBlockcurveTrans.getMinMaxPoints(ref min, ref max);
                        double distMinMax = min.distanceTo(max);
                        // we need to scale the plane a little bit bigger than the body size.
                        Plane planeBody = new Plane();
                        planeBody = (Plane) planeBody.scaleBy(distMinMax, Point3d.kOrigin);
                        // 3 - Transform the plane based on the CC Tranformation.
                        planeBody = (Plane) planeBody.transformBy(wp);
                        Point3d ptNewMinTransformed = wp*min;
                        // 4 - get the vectors U and V from the plane transformed.
                        Vector3d directV = planeBody.directionV;
                        Vector3d directU = planeBody.directionU;
                        bdPlane = new BoundedPlane(ptNewMinTransformed, directU, directV);
                        if (bdPlane != null)
                        {
                            // Get the Part/Entity owner of the face.
                            Part part = objCurve.Sketch.ComponentDefinition;
                            BoundedPlane volumeTransBdPlane = (BoundedPlane) bdPlane.translateBy(mOffsetDistance);
                            Matrix3d InvTransActCompo = GetActiveComponentTransform();
                            InvTransActCompo.invert();
                            // The face is in Active Component.
                            Matrix3d closedCurveTransComAct = (InvTransActCompo*curveTrans);
                            BoundedPlane newBP = (BoundedPlane)volumeTransBdPlane.transformBy(closedCurveTransComAct);
                            // Unlike the face path, the sketch plane is not scaled by 1.2 before
                            // it becomes a work plane.
                            FreewayWorkPlane fwPlane = new FreewayWorkPlane(gcComponent, newBP);
                            if (fwPlane != null)
                            {
                                gcComponent.WorkFeatures.Add(fwPlane);
                                FIWorkplaneTransaction trans =
                                    new FIWorkplaneTransaction(GetFreewayDocument(),
                                                               fwPlane, GetPreviewFlag());
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Holds no resources of its own. The empty try with base.Dispose(true) in finally still
        /// runs the base cleanup, and a call with false is passed straight through.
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
        /// <summary>
        /// Input lists and offset distance are set once by the constructor and only read by
        /// Execute.
        /// </summary>
        List<PathedObject> mFaces;
        List<PathedObject> mWorkPlanes;
        List<PathedObject> mSketchGeometries;
        double mOffsetDistance;
        #endregion
    }
}
