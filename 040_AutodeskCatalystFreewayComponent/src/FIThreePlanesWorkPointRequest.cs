using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Body.Objects;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This class holds the logic for Work Point creation using three faces and/or workplanes.
    /// </summary>

    // DE21453
    public class FIThreePlanesWorkPointRequest : FIWorkGeometryRequest
    {
        // Constructor: Initialize the private members
        public FIThreePlanesWorkPointRequest(FreewayDocument gcDocument, FreewayComponent gcComponent,
            List<PathedObject> pFaces, List<PathedObject> pPlanes)
            : base(gcDocument, gcComponent)
        {
            // The lists are kept by reference, and the caller owns them.
            try
            {
                mFaces = pFaces;
                mPlanes = pPlanes;
            }
            catch
            {
                // release resources, then pass the failure on
                base.Dispose(true);
                // Rethrowing after the base dispose keeps the original exception for the caller.
                throw;
            }
        }        

        /// <summary>
        /// Runs the command
        /// </summary>
        /// <param name="status"></param>
        public override void Execute(ref FreewayStatus status)
        {
            FreewayDocument gcDocument = GetFreewayDocument();
            FreewayComponent gcComponent = GetFreewayComponent();
            Matrix3d gcAssemblyTransform = Matrix3d.Identity;
            Point3d gcIntersectionPoint = new Point3d();

            // Locate the three planes
            List<BoundedPlane>     gcPlanes       = new List<BoundedPlane>( mFaces.Count );

            // First the faces
            for ( int iIndex = 0; iIndex < mFaces.Count; iIndex++ )
            {
                // A selection that is not a FreewayFace throws at this cast, and only a null
                // object is skipped.
                FreewayFace gcFace = (FreewayFace)mFaces[ iIndex ].Object;
                if ( gcFace != null )
                {
                    Matrix3d gcTransform = new FreewayOccurrencePath(mFaces[iIndex]).NetTransformation;

                    // Get the body containing this face
                    Body gcBody = gcFace.Payload.Body;
                    FreewayBody gcFreewayBody = (FreewayBody)gcBody;

                    FreewayProviderInformationForFace gcFaceProvider = 
                        (FreewayProviderInformationForFace)gcFace.ProviderInformation;
                    // The face plane is moved into root coordinates so it matches the work planes,
                    // which use the same occurrence transform.
                    BoundedPlane gcPlane = (BoundedPlane)FIBodyUtil.FIBodyUtility.GetPlaneInfo(gcFaceProvider.mFaceID).transformBy(gcTransform);
                    gcPlanes.Add( gcPlane );
                }
            }
            // Then the work planes
            for ( int iIndex = 0; iIndex < mPlanes.Count; iIndex++ )
            {                
                // Get the work plane
                FreewayWorkPlane gcWorkPlane = (FreewayWorkPlane)mPlanes[ iIndex ].Object;
                if ( gcWorkPlane != null )
                {
                    // The work plane's location is cast to BoundedPlane, so a location of any
                    // other type throws here.
                    BoundedPlane workPlane1 = (BoundedPlane)((WorkPlane)gcWorkPlane).Location; 
                    Matrix3d gcTransform = new FreewayOccurrencePath(mPlanes[iIndex]).NetTransformation;
                    BoundedPlane gcPlane = (BoundedPlane)workPlane1.transformBy(gcTransform);
                    gcPlanes.Add( gcPlane );
                }
            }
            // Compute the point of intersection            
            // Check we have at least three planes
            if (gcPlanes.Count > 2)
            {
                // Faces come before work planes in gcPlanes, and with more than three planes the
                // choice depends on FIModelingUtil.
                gcIntersectionPoint = FIModelingUtil.CreateThreePlanesWorkPoint(gcPlanes);

                // Check if the result and the result-check matches                
                Matrix3d mCompTransform = GetActiveComponentTransform();
                // This inverse takes the root-space result into the active component's own
                // coordinates, which matters when that component is a subassembly.
                mCompTransform.invert();
                Point3d transformedPoint = mCompTransform * gcIntersectionPoint;
                Point3d testPoint = new Point3d(Double.MaxValue, Double.MaxValue, Double.MaxValue);
                // The MaxValue "no result" test is made on the untransformed result, so the
                // transform cannot alter that marker.
                if (!gcIntersectionPoint.Equals(testPoint))
                {
                    // Now create a work point and transaction                                
                    FreewayWorkPoint gcFreewayWorkPoint = new FreewayWorkPoint(gcComponent, transformedPoint);
                    // Adding the point before building the transaction lets Undo and Redo act on a
                    // point that is already in place.
                    gcComponent.WorkFeatures.Add(gcFreewayWorkPoint);
                    FIWorkpointTransaction gcTransaction = new FIWorkpointTransaction(GetFreewayDocument(), gcFreewayWorkPoint, GetPreviewFlag());                
                }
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
            // Dispose(true) frees managed and unmanaged state, and Dispose(false) from the
            // finalizer must free only unmanaged state.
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
        #endregion
    }
}
