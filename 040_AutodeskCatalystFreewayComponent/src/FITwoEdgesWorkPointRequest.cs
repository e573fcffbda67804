using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// This class holds the logic for Two Edge Workpoint creation.
    /// </summary>

    // DE20777    
    public class FITwoEdgesWorkPointRequest : FIWorkGeometryRequest
    {
        // Constructor: Initialize the private members
        public FITwoEdgesWorkPointRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, 
            List<PathedObject> pEdges, List<PathedObject> pSketchLines)
            : base(gcDocument, gcComponent)
        {
            // The lists are kept by reference, not copied, so changes the caller makes to them
            // later show up when Execute runs.
            try
            {
                mEdges = pEdges;
                mSketchLines = pSketchLines;
            }
            catch
            {
                // release resources, then pass the failure on
                base.Dispose(true);
                // Rethrowing keeps the original exception after the base has been disposed, so a
                // half-built request is never handed back.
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
            List<Point3d> gcIntersectionPoints = null;

            // Locate the edges whose intersection needs to be computed for, and add the appropriate EdgeIDs to gcEdgeIDs
            List<TagIdType>     gcEdgeIDs       = new List<TagIdType>( mEdges.Count );
            // Need to send edge transforms to FIModelingUtil so it can update the edge ids correctly before
            // calling WorkpointEntity::createNew().
            List<Matrix3d>      gcTransforms    = new List<Matrix3d>( mEdges.Count );
            
            // Edges whose object is null are skipped, so gcEdgeIDs and gcTransforms stay the same
            // length and index i of one matches index i of the other.
            for ( int iIndex = 0; iIndex < mEdges.Count; iIndex++ )
            {
                // This is a direct cast, so a selected object that is not an Edge throws here
                // instead of being skipped by the null check.
                Autodesk.Catalyst.Components.Body.Objects.Edge gcEdge = (Autodesk.Catalyst.Components.Body.Objects.Edge)mEdges[ iIndex ].Object;
                if ( gcEdge != null )
                {
                    // Compute the transform and the Tag ID of the edge
                    FreewayOccurrencePath gcPath = new FreewayOccurrencePath( mEdges[ iIndex ] );
                    Autodesk.Catalyst.Components.Core.Math.Matrix3d gcTransform = gcPath.NetTransformation;
                    gcTransforms.Add( gcTransform );

                    // Get the body containing this edge
                    Body gcBody = gcEdge.Payload.Body;
                    FreewayBody gcFreewayBody = (FreewayBody)gcBody;

                    // The edge ID comes from the provider information rather than the Edge itself,
                    // and that cast throws if the provider is of another type.
                    FreewayProviderInformationForEdge gcEdgeProvider = (FreewayProviderInformationForEdge)gcEdge.ProviderInformation;
                    gcEdgeIDs.Add( gcEdgeProvider.mEdgeID );
                }
            }

            // Compute the point of intersection
            
            // First the edges created from solid faces 
            if (gcEdgeIDs.Count > 1)
            {
                // At least two edge IDs are needed for an intersection, and with fewer this list
                // stays null.
                gcIntersectionPoints = FIModelingUtil.CreateWorkPoints(gcEdgeIDs, gcTransforms);
            }

            // Then the planar skecthlines (all of them need to lie in one plane, we won't check)
            if (mSketchLines.Count > 1)
            {
                // If the edge branch made no list, one is created here so a sketch-line point can
                // still be added.
                if (gcIntersectionPoints == null)
                {
                    gcIntersectionPoints = new List<Point3d>();
                }
                
                // Transpose then transform the SketchLines
                // Translate each SketchLine to object coordinates.
                FreewayOccurrencePath slPath0  = new FreewayOccurrencePath(mSketchLines[0]);
                Matrix3d slPathtransform0 = slPath0.NetTransformation;
               
                // Each line is first taken from sketch coordinates into its part's space by the
                // sketch transform, then into root space by the occurrence path, and this order
                // matters for the result.
                Matrix3d relSketchtransform0 = ((SketchGeometry)(SketchLine)mSketchLines[0].Object).Sketch.Transform;
                LineSeg3d line0 = (LineSeg3d)((SketchLine)mSketchLines[0].Object).LineSeg3d.transformBy(relSketchtransform0);
                line0 = (LineSeg3d)line0.transformBy(slPathtransform0);
                
                // Only the first two sketch lines are used, and any further ones are ignored.
                FreewayOccurrencePath slPath1  = new FreewayOccurrencePath(mSketchLines[1]);
                Matrix3d slPathtransform1 = slPath1.NetTransformation;
                Matrix3d relSketchTransform1 = ((SketchGeometry)(SketchLine)mSketchLines[1].Object).Sketch.Transform;
                LineSeg3d line1 = (LineSeg3d)((SketchLine)mSketchLines[1].Object).LineSeg3d.transformBy(relSketchTransform1);
                line1 = (LineSeg3d)line1.transformBy(slPathtransform1);

                // Now find the intersection of the two sketchlines
                Point3d p0 = line0.start;
                // The segments are made into unbounded lines, so segments that do not reach each
                // other can still give an intersection point.
                Point3d p1 = line0.end;
                Point3d p2 = line1.start;
                Point3d p3 = line1.end;

                Line3d L0 = new Line3d(p0, p1);
                Line3d L1 = new Line3d(p2, p3);

                // MaxValue in every coordinate marks "no result", and the loop below skips points
                // equal to it.
                Point3d intersectionPoint = new Point3d(Double.MaxValue, Double.MaxValue, Double.MaxValue);

                // The point is added only when the lines meet within the default tolerance, and
                // parallel or skew lines add nothing.
                if (L0.intersectWith(L1, ref intersectionPoint, Tol.defaultTol) == true)
                {
                    gcIntersectionPoints.Add(intersectionPoint);
                }
            }
          
            // Now use the list of points to create the workpoints as appropriate     
            for ( int iIndex = 0; gcIntersectionPoints != null && iIndex < gcIntersectionPoints.Count; iIndex++ )
            {
                // Check if the result and the result-check matches
                Point3d testPoint = new Point3d(Double.MaxValue, Double.MaxValue, Double.MaxValue);
                // If there were fewer than two edges and fewer than two sketch lines,
                // gcIntersectionPoints is null and the loop does not run.
                if (!gcIntersectionPoints[iIndex].Equals(testPoint))                
                {
                    // Get the correct transform, in case the component is a subassembly
                    Matrix3d mCompTransform = GetActiveComponentTransform();

                    // All points returned are in root assembly coords; bring them into the active component's coords
                    mCompTransform.invert();
                    // Example: if the active component sits at root (10,0,0), its inverted
                    // transform moves a root point (12,3,0) to (2,3,0) in local coordinates.
                    Point3d transformPoint = gcIntersectionPoints[iIndex];
                    Point3d transformedPoint = mCompTransform * transformPoint;
                    FreewayWorkPoint gcFreewayWorkPoint = new FreewayWorkPoint(gcComponent, transformedPoint);
                    // The point is added to the component before the transaction is built, so Undo
                    // removes it and Redo adds it back to this same component.
                    gcComponent.WorkFeatures.Add(gcFreewayWorkPoint);
                    // Transaction
                    FIWorkpointTransaction gcTransaction = new FIWorkpointTransaction(GetFreewayDocument(), gcFreewayWorkPoint, GetPreviewFlag());                
                }
            }
        }

        #region Dispose()

        /// <summary>
        /// Finalize and dispose of this Command.
        /// </summary>
        /// <param name="disposing">
        /// It is intended for Finalize and Dispose to call Dispose(false) to free
        /// unmanaged resources only. Then only Dispose should call Dispose(true)
        /// to free up managed resources too.
        /// </param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Dispose(true) comes from Dispose, and Dispose(false) comes from the finalizer, where
            // managed objects must not be touched.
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
        private List<PathedObject> mSketchLines;
        #endregion
    }
}
