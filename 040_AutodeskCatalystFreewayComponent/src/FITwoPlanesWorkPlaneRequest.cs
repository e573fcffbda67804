/*
 * Creates one work plane from a set of picked planar references, combining model faces and
 * existing work planes. Execute turns every usable face and work plane into a bounded plane in
 * assembly space through its occurrence transform, faces first and then work planes. Once the list
 * holds at least two entries, it is passed whole to FIModelingUtil.CreateTwoPlanesWorkPlane. A
 * resulting plane is mapped into the active component's space by the inverted active component
 * transform. It is then added to the component's WorkFeatures and followed by a
 * FIWorkplaneTransaction with the preview flag.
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
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Entity = Autodesk.Catalyst.Components.Body.Objects.Entity;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FITwoPlanesWorkPlaneRequest : FIWorkGeometryRequest
    {
        /// <summary>
        /// Both lists must be non-null. Either may be empty as long as the two together yield two
        /// usable planes.
        /// </summary>
        public FITwoPlanesWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
                                                    List<PathedObject> pFaces, List<PathedObject> pPlanes)
            : base(gcDocument, gcComponent)
        {
            mFaces = pFaces;
            mPlanes = pPlanes;
        }


        #region Override Methods

        public override void Execute(ref FreewayStatus status)
        {
            GetFreewayDocument();
            FreewayComponent gcComponent = GetFreewayComponent();
            Matrix3d activeComponentTransform = Matrix3d.Identity;
            BoundedPlane bdPlane = null;
            // Sized for the faces only; work planes are appended after them, and the list grows as
            // needed.
            List<BoundedPlane> bdPlanes = new List<BoundedPlane>(mFaces.Count);
            for (int mFacesIndex = 0; mFacesIndex < mFaces.Count;
                                        ++mFacesIndex)
            {
                FreewayFace faceObject = (FreewayFace)mFaces[mFacesIndex].Object;
                // A null face entry is skipped. A non-null face must carry
                // FreewayProviderInformationForFace, whose mFaceID selects the plane from
                // FIBodyUtility.
                if (faceObject != null)
                {
                    // Making sure the data we are going to use is FreewayProviderInformationForFace
                       FreewayProviderInformationForFace providerInformation =
                           (FreewayProviderInformationForFace)((Entity)faceObject).ProviderInformation;
                       Matrix3d activeComponentTransform1 = new FreewayOccurrencePath(mFaces[mFacesIndex]).NetTransformation;
                       BoundedPlane facePlane = Freeway.Components.FIBodyUtil.FIBodyUtility.GetPlaneInfo(providerInformation.mFaceID);
                       // When GetPlaneInfo returns null for a face, that face contributes nothing,
                       // and the total may then fall below two.
                       if (facePlane != null)
                       {
                           FreewayBody ownerBody = (FreewayBody)faceObject.Payload.Body;
                           BoundedPlane newBoundedPlane = (BoundedPlane)facePlane.transformBy(activeComponentTransform1);
                           bdPlanes.Add(newBoundedPlane);
                       }
                }
            }
            // Getting the Work Planes.
            for (int mPlanesIndex = 0; mPlanesIndex < mPlanes.Count;
                                        ++mPlanesIndex)
            {
                FreewayWorkPlane fwOrgPlane = (FreewayWorkPlane)mPlanes[mPlanesIndex].Object;
                // The occurrence transform is read before the null checks, so it is computed even
                // for entries that are then skipped.
                Matrix3d activeComponentTransform1 = new FreewayOccurrencePath(mPlanes[mPlanesIndex]).NetTransformation;
                // A work plane counts only if both the object and its Location are present.
                if ( fwOrgPlane != null && fwOrgPlane.Location != null)
                {
                    // Get the work plane location.
                    BoundedPlane orgBdPlane = fwOrgPlane.Location;
                    // get component owner.
                    var ownerComponent = fwOrgPlane.Component;
                    BoundedPlane newBdPlane = (BoundedPlane)orgBdPlane.transformBy(activeComponentTransform1);
                    bdPlanes.Add(newBdPlane);
                }
            }
            // Example: one face and one work plane give two planes and proceed, while a single
            // usable reference leaves bdPlane null and no work plane is created. Any further
            // planes are passed along as well.
            if (bdPlanes.Count > 1)
                bdPlane = FIModeling.FIModelingUtil.CreateTwoPlanesWorkPlane(bdPlanes);
            if (bdPlane != null)
            {
                Matrix3d activeComponentTransform1 = GetActiveComponentTransform();
                activeComponentTransform1.invert();
                BoundedPlane bdPlane1 = (BoundedPlane)bdPlane.transformBy(activeComponentTransform1);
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
        /// There is nothing request-specific to release; the disposing flag is forwarded to the
        /// base class in both branches.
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
        /// Picked faces and work planes, each a PathedObject from which the occurrence transform is
        /// read.
        /// </summary>
        List<PathedObject> mFaces;
        List<PathedObject> mPlanes;
        #endregion
    }
}
