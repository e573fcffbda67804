/*
 * Turns each supplied point and its matching normal into a new work plane on the target component.
 * Execute walks the two lists in step and builds a bounded plane through each point with that
 * normal. It maps the plane into the active component's space with the inverted active component
 * transform. The resulting FreewayWorkPlane is added to the component's WorkFeatures, and then a
 * FIWorkplaneTransaction is constructed for it with the request's preview flag.
 */
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Storage;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Interfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FICylindricalFaceWorkPlaneRequest : FIWorkGeometryRequest
    {
        public FICylindricalFaceWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
                                                    List<Point3d> pPoints, List<Vector3d> pNormals)
            : base(gcDocument, gcComponent)
        {
            // The lists are kept by reference, so changes the caller makes before Execute runs are
            // seen by it.
            mPoints = pPoints;
            mNormals = pNormals;
        }

        #region Override Methods

        public override void Execute(ref FreewayStatus status)
        {
            GetFreewayDocument();
            FreewayComponent gcComponent = GetFreewayComponent();
            Matrix3d activeComponentTransform = Matrix3d.Identity;
            // mNormals is read with the same index as mPoints, so it needs at least mPoints.Count
            // entries. Extra normals are ignored, and a shorter list throws
            // ArgumentOutOfRangeException. An empty mPoints list creates nothing.
            for (int mPointsIndex = 0; mPointsIndex < mPoints.Count;
                        ++mPointsIndex)
            {
                Vector3d normal = mNormals[mPointsIndex];
                BoundedPlane bdPlane = new BoundedPlane(mPoints[mPointsIndex], normal);
                if (bdPlane != null)
                {
                    Matrix3d activeComponentTransform1 = GetActiveComponentTransform();
                    activeComponentTransform1.invert();
                    // The left factor is the identity set above, so the product equals the
                    // inverted active component transform.
                    Matrix3d matrix = activeComponentTransform * activeComponentTransform1;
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
        }
        #endregion

        #region Dispose
                /// <summary>
                /// Nothing of its own is released here; both branches only forward the disposing
                /// flag to the base class.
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
        List<Point3d> mPoints;
        List<Vector3d> mNormals;
        #endregion
    }
}
