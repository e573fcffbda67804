using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using Autodesk.Catalyst.Freeway.Components.FIBodyUtil;
using Autodesk.Catalyst.Freeway.Components.FITransaction;

namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    /// <summary>
    /// Creates one work axis along the intersection line of two non-parallel planes. Each plane can
    /// come from a planar face or a work plane.
    /// </summary>
    public class FITwoPlanesWorkAxisRequest : FIWorkGeometryRequest
    {
        private List<PathedObject>  mFaces;
        private List<PathedObject>  mPlanes;

        public FITwoPlanesWorkAxisRequest(
            FreewayDocument gcDocument,
            FreewayComponent gcComponent,
            List<PathedObject>              pFaces,
            List<PathedObject>              pPlanes)
                : base(gcDocument, gcComponent)
        {
            // The base object is already built at this point. If anything fails, it is disposed
            // before the exception is rethrown.
            try
            {
                mFaces  = pFaces;
                mPlanes = pPlanes;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void ClearReferences()
        {
        }

        public override void Execute(ref FreewayStatus status)
        {
            FreewayDocument     gcDocument  = GetFreewayDocument();
            FreewayComponent    gcComponent = GetFreewayComponent();
            Matrix3d            wp5NS1      = Matrix3d.Identity;

            {

                //*************************************************************************
                // Get the faces and work planes, consolidate the information into the members and
                // pass them into the create method of this class.
                //*************************************************************************
                Line3d              axisLine    = null;
                List<BoundedPlane>  planes      = new List<BoundedPlane>(mFaces.Count);

                // The faces and work planes together have to give at least two inputs before any
                // plane is collected.
                int pairCount = mPlanes.Count + mFaces.Count;
                if (pairCount > 1)
                {
                    for (int i = 0; i < mFaces.Count; ++i)
                    {
                        FreewayFace                 gcFace      = (FreewayFace)(mFaces[i].Object);

                        // now that we have the face extract the geometry definition
                        Matrix3d        occTransform    = (new FreewayOccurrencePath(mFaces[i])).NetTransformation;
                        if (null != gcFace)
                        {
                            BoundedPlane    boundedPlane    = FIBodyUtility.GetPlaneInfo(
                                                                    ((FreewayProviderInformationForFace) gcFace.ProviderInformation).mFaceID);

                            FreewayBody     baseBody        = (FreewayBody)gcFace.Payload.Body;
                            BoundedPlane    transPlane      = null == boundedPlane ? null : (BoundedPlane)boundedPlane.transformBy(occTransform);

                            if (transPlane != null)
                                planes.Add(transPlane);
                        }
                    }

                    for (int i = 0; i < mPlanes.Count; ++i)
                    {
                        FreewayWorkPlane            gcWorkPlane = (FreewayWorkPlane)(mPlanes[i].Object);

                        // transform the workplane into the active component
                        Matrix3d            occTransform    = (new FreewayOccurrencePath(mPlanes[i])).NetTransformation;
                        // Work planes are resized before they are transformed into model space.
                        BoundedPlane        boundedPlane    = (BoundedPlane)FIModelingUtil.GetResizedBoundedPlane(gcDocument, gcWorkPlane).transformBy(occTransform);

                        if (boundedPlane != null)
                            planes.Add(boundedPlane);
                    }
                }

                // Exactly two planes are needed. Parallel planes, within the default tolerance,
                // never intersect, so they produce no axis. Any other count silently produces no
                // axis as well.
                if ((2 == planes.Count) && (false == planes[0].isParallelTo(planes[1], Tol.defaultTol)))
                {
                    //*************************************************************************
                    // Perform the operation.
                    //*************************************************************************
                    axisLine = FIModelingUtil.CreateTwoPlanesWorkAxisLine(planes);
                }

                //*************************************************************************
                // create the free floating workaxis, put it in the component's list and
                // put it in the transaction queue
                //*************************************************************************
                if (null != axisLine)
                {
                    // transform into the active component
                    Matrix3d    mToComponentCoordinates     = GetActiveComponentTransform();
                    // The active-component transform maps component space to model space. Its
                    // inverse brings the model-space line into the component's own coordinates.
                    mToComponentCoordinates.invert();

                    // transform the axisline into the active component
                    Line3d      fiLine  = (Line3d) axisLine.transformBy(mToComponentCoordinates);

                    // add it to the active component's feature list
                    FreewayWorkAxis     fiWorkAxis  = new FreewayWorkAxis(gcComponent, fiLine);
                    gcComponent.WorkFeatures.Add(fiWorkAxis);

                    // add it to the transaction list
                    new FIWorkaxisTransaction(GetFreewayDocument(), fiWorkAxis, GetPreviewFlag());
                }
            }
        }

        protected override void Dispose(bool bUnmanaged)
        {
            if (bUnmanaged == false)
            {
                base.Dispose(false);
            }
            else
            {
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// Creates a work axis normal to each picked face, or to each picked work plane, starting at
    /// the matching picked point.
    /// </summary>
    public class FINormalToFaceWorkAxisRequest : FIWorkGeometryRequest
    {
        private List<PathedObject>  mFaces;
        private List<Point3d>       mPoints;

        public FINormalToFaceWorkAxisRequest(             
            FreewayDocument gcDocument,
            FreewayComponent        gcComponent,
            List<PathedObject>      pFaces,
            List<Point3d>           pPoints)
                : base(gcDocument, gcComponent)
        {
            try
            {
                mFaces      = pFaces;
                mPoints     = pPoints;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void ClearReferences()
        {
        }

        public override void Execute(ref FreewayStatus status)
        {
            FreewayDocument     gcDocument  = GetFreewayDocument();
            FreewayComponent    gcComponent = GetFreewayComponent();
            Matrix3d            wp5NS2      = Matrix3d.Identity;

            //*************************************************************************
            // Get the faces, consolidate the information into the members and pass them
            // into the create method of this class.
            //*************************************************************************
            Line3d          axisLine        = null;

            for (int i = 0; i < mFaces.Count; ++i)
            {
                // extract face
                FreewayFace gcFace      = mFaces[i].Object as FreewayFace;
                Matrix3d    occTransform = (new FreewayOccurrencePath(mFaces[i])).NetTransformation;

                // get the geometry
                if ((null != gcFace) && (null != gcFace.Payload) && (null != gcFace.Payload.Body))
                {
                    FreewayProviderInformationForFace   pi      = (FreewayProviderInformationForFace)gcFace.ProviderInformation;
                    FreewayBody                         body    = (FreewayBody)gcFace.Payload.Body;

                    // mPoints is indexed in step with mFaces, so both lists have to be the same
                    // length and in the same order.
                    axisLine = FIBodyUtility.GetNormalAxisInfo(pi.mFaceID, mPoints[i] );

                    if (null == axisLine)
                        continue;

                    // move the base of the axis to the selected point
                    Point3d origLineOrigin  = axisLine.pointOnLine;
                    // The normal line is re-based so that it starts at the picked point. The
                    // offset is only applied when the two differ by more than the default
                    // tolerance.
                    if (false == origLineOrigin.isEqualTo(mPoints[i], Tol.defaultTol))
                    {
                        Vector3d offsetVector     = new Vector3d(origLineOrigin, mPoints[i]);
                        axisLine                  = (Line3d)axisLine.translateBy(offsetVector);
                    }


                    // A sheet body is owned by a sketch, and its face geometry is in sketch space.
                    // It is moved out of sketch space here, before the occurrence and component
                    // transforms are applied further down.
                    if (body.BodyType == FreewayBodyType.SheetBody)
                    {
                        Matrix3d originSketchTransform = (body.Owner as Sketch).Transform;
                        axisLine = (Line3d)axisLine.transformBy(originSketchTransform);
                    }

                }

                // we need to transform things into the path
                FreewayWorkPlane    gcWorkPlane = mFaces[i].Object as FreewayWorkPlane;
                if (null != gcWorkPlane)
                {
                    BoundedPlane gcBoundedPlane = gcWorkPlane.Location;

                    Matrix3d navOccTransform     = (new FreewayOccurrencePath(mFaces[i])).NetTransformation;
                    // wp5NS2 is the identity matrix, so the composed transform equals the
                    // occurrence transform.
                    Matrix3d composedTransform = navOccTransform * wp5NS2;
                    occTransform = composedTransform;

                    // transform the workplane 
                    Vector3d dir = ((BoundedPlane)gcBoundedPlane.transformBy(navOccTransform)).normal;
                    dir.normalize();
                    Point3d basePt = gcBoundedPlane.point3;
                    Point3d cornerPt = gcBoundedPlane.point1;
                    // The axis length is half the distance from point3 to point1 of the plane. For
                    // example, if those corners are 10 apart, the axis is 5 long.
                    double len = cornerPt.distanceTo(basePt);
                    Vector3d v = dir * len * .5;
                    axisLine = new Line3d(mPoints[i], v);     
                }
                
                // axisLine is never reset between iterations. If neither branch produces a line
                // for this entry, the previous entry's line is placed again.
                if (null != axisLine)
                {
                    // transform into the active component
                    Matrix3d    mToComponentCoordinates = GetActiveComponentTransform();
                    mToComponentCoordinates.invert();

                    // put a navigate transform in to take the points from the 
                    // model occurance space into the selected path space
                    Matrix3d    mFullMatrix             = mToComponentCoordinates*occTransform;

                    // transform the axisline into the active component
                    Line3d      fiLine                  = (Line3d) axisLine.transformBy(mFullMatrix);

                    // add it to the active component's feature list
                    FreewayWorkAxis fiWorkAxis = new FreewayWorkAxis(gcComponent, fiLine);
                    gcComponent.WorkFeatures.Add(fiWorkAxis);
                       
                    // add it to the transaction list
                    new FIWorkaxisTransaction(GetFreewayDocument(), fiWorkAxis, GetPreviewFlag());
                }
            }
        }

        protected override void Dispose(bool bUnmanaged)
        {
            if (bUnmanaged == false)
            {
                base.Dispose(false);
            }
            else
            {
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// Gathers work points, sketch points and vertices into a single list of model-space points,
    /// then asks the modelling utility for one axis through them.
    /// </summary>
    public class FITwoPointsWorkAxisRequest : FIWorkGeometryRequest
    {
        private List<PathedObject>  mPoints;
        private List<PathedObject>  mSketchPoints;
        private List<PathedObject>  mVertexPoints;

        public FITwoPointsWorkAxisRequest(
            FreewayDocument gcDocument,
            FreewayComponent            gcComponent,
            List<PathedObject>          pPoints,
            List<PathedObject>          pSketchPoints,
            List<PathedObject>          pVertexPoints)
                : base(gcDocument, gcComponent)
        {
            try
            {
                mPoints             = pPoints;
                mSketchPoints       = pSketchPoints;
                mVertexPoints       = pVertexPoints;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void ClearReferences()
        {
        }

        public override void Execute(ref FreewayStatus status)
        {
            FreewayDocument     gcDocument  = GetFreewayDocument();
            FreewayComponent    gcComponent = GetFreewayComponent();
            Matrix3d wp5NS3 = Matrix3d.Identity;

            //*************************************************************************
            // Get the work points, consolidate the information into the members and pass them
            // into the create method of this class.
            //*************************************************************************
            Line3d              axisLine    = null;

            List<Point3d>   bases       = new List<Point3d>();

            // loop through the points and convert them into active component space and create a line
            foreach (PathedObject ppoint in mPoints)
            {
                // transform it into the active frame:
                Matrix3d            mNav            = (new FreewayOccurrencePath(ppoint)).NetTransformation;
                WorkPoint           gcPoint         = (WorkPoint)ppoint.Object;
                Point3d             pos             = gcPoint.Location;
                Point3d             transPos        = mNav*pos;

                // add it to the list of potential central axises
                bases.Add(transPos);
            }

            // loop through the sketch points and convert them into active component space and create a line
            foreach (PathedObject psketchPoint in mSketchPoints)
            {
                // transform it into the active frame:
                Matrix3d            mNav            = (new FreewayOccurrencePath(psketchPoint)).NetTransformation;

                // geometry is in sketch space, transform it out of the sketch
                Matrix3d sketchMatrix = (((SketchPoint)psketchPoint.Object).Sketch).Transform;
                Point3d pos = ((SketchPoint)psketchPoint.Object).Position;
                Point3d transFormPoint = sketchMatrix*pos;
                // As in the curve branch, the sketch transform is applied to the point first
                // and the occurrence transform second. Changing either order moves the resulting
                // points.
                Point3d transSketchPoint = mNav*transFormPoint;

                // add it to the list of potential central axises
                bases.Add(transSketchPoint);
            }

            foreach (PathedObject pvertexPoint in mVertexPoints)
            {
                // transform it into the active frame:
                Matrix3d    mNav            = (new FreewayOccurrencePath(pvertexPoint)).NetTransformation;

                Vertex      parent          = (Vertex)pvertexPoint.Object;
                // The first coordinate of the vertex payload is taken as the vertex position.
                Point3d     vertexPos       = (Point3d)parent.Payload.Coordinates[0];
                Point3d     transformedPos  = mNav*vertexPos;
                // Rounding through single precision puts vertex positions at the same accuracy as
                // the other work geometry, so matching points from different sources still compare
                // equal.
                Point3f     cilPos          = (Point3f)transformedPos;

                // we need the active component transformations but still need to be in 
                // the numerical accuracy of the work plane handles that
                Point3d     fiPos           = new Point3d(cilPos.x, cilPos.y, cilPos.z);
                bases.Add(fiPos);
            }

            //*************************************************************************
            // Perform the operation.
            //*************************************************************************
            axisLine = FIModelingUtil.GetTwoPointsAxisInfo(bases);

            //*************************************************************************
            // create the work axis, put it in the component's list and
            // put it in the transaction queue
            //*************************************************************************
            if (null != axisLine)
            {
                // transform into the active component
                Matrix3d    mToComponentCoordinates     = GetActiveComponentTransform();
                mToComponentCoordinates.invert();

                // transform the axisline into the active component
                Line3d      fiLine  = (Line3d) axisLine.transformBy(mToComponentCoordinates);

                // add it to the active component's feature list
                FreewayWorkAxis     fiWorkAxis  = new FreewayWorkAxis(gcComponent, fiLine);
                gcComponent.WorkFeatures.Add(fiWorkAxis);
                
                // add it to the transaction list
                new FIWorkaxisTransaction(GetFreewayDocument(), fiWorkAxis, GetPreviewFlag());
            }
        }

        protected override void Dispose(bool bUnmanaged)
        {
            if (bUnmanaged == false)
            {
                base.Dispose(false);
            }
            else
            {
                base.Dispose(true);
            }
        }
    }


    /// <summary>
    /// Creates one work axis for each linear or circular edge and for each linear or closed circular
    /// sketch curve. Edges without provider information, and edges of any other kind, are skipped.
    /// </summary>
    public class FIEdgeWorkAxisRequest : FIWorkGeometryRequest
    {
        private List<PathedObject>  mEdges;
        private List<PathedObject>  mCurves;

        public FIEdgeWorkAxisRequest(             
            FreewayDocument gcDocument,
            FreewayComponent        gcComponent,
            List<PathedObject>      pEdges,
            List<PathedObject>      pCurves)
                : base(gcDocument, gcComponent)
        {
            try
            {
                mEdges  = pEdges;
                mCurves = pCurves;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void ClearReferences()
        {
        }

        public override void Execute(ref FreewayStatus status)
        {
            FreewayDocument     gcDocument  = GetFreewayDocument();
            FreewayComponent    gcComponent = GetFreewayComponent();
            Matrix3d wp5NS4 = Matrix3d.Identity;

            // get the geometry
            List<Line3d>    lines           = new List<Line3d>();

            //*************************************************************************
            // loop through the edges and make an axis line based on the edge direction
            // or the circular edge axis
            //
            // store the results in the vector list
            //*************************************************************************
            foreach (PathedObject ppedge in mEdges)
            {
                Edge    gcEdge          = (Edge) ppedge.Object;
                Matrix3d           mNav            = (new FreewayOccurrencePath(ppedge)).NetTransformation;
                FreewayProviderInformationForEdge edgeInfo        = 
                        (FreewayProviderInformationForEdge) gcEdge.ProviderInformation;

                // Without provider information the edge kind cannot be queried, so the edge is
                // skipped.
                if (null == edgeInfo)
                    continue;

                // Linear edge then
                // transform edge and store. Two cases here.
                // one. is a linear edge
                if (FIBodyUtility.IsEdgeLinear(edgeInfo.mEdgeID))
                {
                    Curve3d crv = ((Line)gcEdge).Curve;

                    Line3d l = null;
                    if(crv.isLinear(out l) && null != l)
                    {
                        //modify the return from the brep line to an axis line , add the output as an
                        //line 3d
                        Vector3d dir                = l.direction * 1.2;
                        Line3d   fiaxisLine         = new Line3d(l.pointOnLine, dir);

                        Line3d   fiNavLine         = (Line3d) fiaxisLine.transformBy(mNav);
                        lines.Add(fiNavLine);
                    }
                } else if (FIBodyUtility.IsEdgeCircular(edgeInfo.mEdgeID))
                {
                    //circular edge

                    Point3d basePt = new Point3d();
                    Vector3d axis = new Vector3d();
                    double radius = 0.0;

                    if (FIBodyUtility.GetCircularEdgeDefinition(edgeInfo.mEdgeID,
                                                                ref basePt,
                                                                ref axis,
                                                                ref radius ))
                    {
                        // create a axis lines
                        Vector3d offsetAxis           = axis * radius * -2.0;
                        Line3d   fiaxisLine          = new Line3d(basePt, offsetAxis);

                        // added a transformation for occ based tranforms
                        Line3d   aaNavLine             = (Line3d) fiaxisLine.transformBy(mNav);
                        lines.Add(aaNavLine);
                    }
                }
            }

            // loop through the sketch curves
            foreach (PathedObject ppcurve in mCurves)
            {
                SketchCurve gcSketchCurve = (SketchCurve)ppcurve.Object;
                Matrix3d navMatrix = (new FreewayOccurrencePath(ppcurve)).NetTransformation;
                Matrix3d sketchMatrix = gcSketchCurve.Sketch.Transform;
                // Sketch geometry is in sketch space. This matrix applies the occurrence transform
                // after the sketch transform, so each curve ends up in the same frame as the body
                // edges.
                Matrix3d ccMatrix = navMatrix * sketchMatrix;
                if (true == gcSketchCurve.Curve3d.isClosed() && ppcurve.Object is SketchCircArc)
                {
                    // a closed circular arc gets a work axis at the center point

                    SketchCircArc circ = (SketchCircArc)ppcurve.Object;

                    // Only closed circular arcs reach this point; other closed curves fall through
                    // to the linear check below and produce no axis.
                    // The length rule here matches the one used for circular edges.
                    Vector3d offsetAxis =
                        circ.Normal *
                        circ.Radius * -2.0;

                    Line3d axisLine =
                        new Line3d(circ.CenterPoint.Position,
                                    offsetAxis);

                    // added a transformation for occ based tranforms
                    Line3d navLine = (Line3d)axisLine.transformBy(ccMatrix);
                    lines.Add(navLine);
                }
                else
                {
                    Curve3d crv = gcSketchCurve.Curve3d;

                    Line3d l = null;
                    if (crv.isLinear(out l) && null != l)
                    {
                        Vector3d dir = l.direction * 1.2;
                        Line3d offsetAxis = new Line3d(l.pointOnLine, dir);

                        // added a transformation for occ based tranforms
                        Line3d navLine = (Line3d)offsetAxis.transformBy(ccMatrix);
                        lines.Add(navLine);
                    }
                }
            }

            //*************************************************************************
            // loop through the lines and compose each into an FreewayWorkAxis, place it
            // in the cil active component's feature list and store it in the transaction
            // queue
            //*************************************************************************
            
            Matrix3d mToComponentCoordinates = GetActiveComponentTransform();
            // The inverse is computed once and shared by every line in this request, because all
            // of them go into the same active component.
            mToComponentCoordinates.invert();
            
            foreach (Line3d lline in lines)
            {
                // transform into the component space
                Line3d fiFullline = (Line3d)lline.transformBy(mToComponentCoordinates);

                // add to the active cil compoennt
                FreewayWorkAxis fiWorkAxis = new FreewayWorkAxis(gcComponent, fiFullline);
                gcComponent.WorkFeatures.Add(fiWorkAxis);
                
                // add it to the transaction list
                new FIWorkaxisTransaction(GetFreewayDocument(), fiWorkAxis, GetPreviewFlag());
            }
        }
        protected override void Dispose(bool bUnmanaged)
        {
            if (bUnmanaged == false)
            {
                base.Dispose(false);
            }
            else
            {
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// Undo step for one placed work axis. Undo removes the axis from its component's work
    /// features.
    /// </summary>
    class FIWorkaxisTransaction : FIFreewayTransaction
    {
        FreewayWorkAxis     mWorkaxis;

        public FIWorkaxisTransaction(FreewayDocument gcDocument, FreewayWorkAxis wp, bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                mWorkaxis   = wp;
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public override void Undo()
        {
            FreewayWorkAxis gcAxis = (FreewayWorkAxis)mWorkaxis;
            ((FreewayComponent) gcAxis.Component).WorkFeatures.Remove(gcAxis);
        }

        public override void Redo()
        {
            FreewayWorkAxis gcAxis = (FreewayWorkAxis)mWorkaxis;
            ((FreewayComponent) gcAxis.Component).WorkFeatures.Add(gcAxis);
                gcAxis.Update();
        }
    }
}
