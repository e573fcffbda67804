/*
 * For each face in the given list that has a payload and a body, this code asks the modeling
 * utility for an axis line from the face's ID and carries that line into the coordinates of the
 * active component. It then builds a FreewayWorkAxis from that line, adds the axis to the active
 * component's work features and creates an FIWorkaxisTransaction with the request's preview flag.
 * The transform combines the face's occurrence path with the inverse of the active occurrence
 * path, which comes from GetActiveComponentTransform in FIWorkGeometryRequest.
 */
using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIDwg;
using Autodesk.Catalyst.Freeway.Components.FITransaction;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITag;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FICylindricalFaceWorkAxisRequest : FIWorkGeometryRequest
    {
        #region members
        /// <summary>
        /// Holds the caller's list itself rather than a copy, so changes made to that list before
        /// Execute runs change which faces are processed.
        /// </summary>
        private List<PathedObject> mFaces;
        #endregion members

        #region constructors and destructors
        public FICylindricalFaceWorkAxisRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<PathedObject> pFaces)
            : base(gcDocument, gcComponent)
        {
            // The flag stays false only if an exception leaves the try block early, and in that
            // case the finally block releases the base request before the exception propagates.
            bool bConstructed = false;
            try
            {
            mFaces = pFaces;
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
        public override void Execute(ref FreewayStatus status)
        {
            FreewayDocument gcDocument = GetFreewayDocument();
            FreewayFace gcFace = null;
            FreewayWorkAxis gcWorkAxis;
            FreewayComponent gcActiveComponent = GetFreewayComponent();
            int i;

            // Faces are handled one by one and independently, so a face skipped below does not
            // stop axes being made for the faces after it.
            for (i= 0; i < mFaces.Count; ++i)
            {
                // A direct cast, so an entry whose Object is not a FreewayFace throws
                // InvalidCastException here; a null Object passes the cast and is skipped by the
                // check below.
                gcFace = (FreewayFace)mFaces[i].Object;
                FreewayOccurrencePath gcPath = new FreewayOccurrencePath(mFaces[i]);
                // The path transform is read before the null checks, so every entry's path is
                // built even when its face is later skipped.
                Matrix3d txfFromActiveToCreation = gcPath.NetTransformation;
                if (gcFace != null && gcFace.Payload != null && gcFace.Payload.Body != null)
                {
                    FreewayBody gcBody = (FreewayBody)gcFace.Payload.Body;
                    Line3d axis = FIModelingUtil.GetAxisFromFace(((FreewayProviderInformationForFace)gcFace.ProviderInformation).mFaceID);
                    // A null line means no axis could be derived from this face, so no work axis
                    // or transaction is created for it.
                    if (axis != null)
                    {
                        Matrix3d txfFromCreationToActive = GetActiveComponentTransform();
                        // Inverts the active occurrence transform in place, so that it maps back
                        // from the shared space into the active component.
                        txfFromCreationToActive.invert();
                        // The path transform is applied first and the inverse active transform
                        // second, because matrices here multiply points from the left (M * p). For
                        // example, a face path that translates by (10,0,0) with the active path
                        // translating by (4,0,0) yields a net shift of (6,0,0).
                        Matrix3d txfCompleteTransform = txfFromCreationToActive * txfFromActiveToCreation;
                        Line3d axisInActiveWorkComp = (Line3d)axis.transformBy(txfCompleteTransform);
                        gcWorkAxis = new FreewayWorkAxis(gcActiveComponent, axisInActiveWorkComp);
                        gcActiveComponent.WorkFeatures.Add(gcWorkAxis);
                        // One transaction is built per created axis, using the same preview flag
                        // as the request.
                        FIWorkaxisTransaction transaction = new FIWorkaxisTransaction(GetFreewayDocument(), gcWorkAxis, GetPreviewFlag());
                    }
                }
            }
        }

        /// <summary>
        /// Nothing of its own to release, so both branches only forward the disposing flag to the
        /// base class.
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
    }
}
