using System;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Graphics;
using Autodesk.Catalyst.Freeway.Components.FIModeling;
using GM = Autodesk.Catalyst.Components.Model.Objects;
using T = Autodesk.Catalyst.Components.Core.Utility;
using B = Autodesk.Catalyst.Components.Body.Objects;
using FT = Autodesk.Catalyst.Freeway.Components.FITransaction;
using GF = Autodesk.Catalyst.Components.Core.Utility;


namespace Autodesk.Catalyst.Freeway.Components.FIRequests
{
    public class FIPointAxisWorkPlaneRequest : FIWorkGeometryRequest
    {
        private List<GF.PathedObject> mWorkPoints;                    //!< List of Selected work points

        private List<GF.PathedObject> mSketchPoints;                  //!< List of Selected sketch points

        private List<GF.PathedObject> mVertexPoints;                  //!< List of Selected vertex points

        private List<GF.PathedObject> mWorkAxes;                      //!< List of Selected work axes

        private List<GF.PathedObject> mSketchLines;                   //!< List of Selected sketch lines

        private List<GF.PathedObject> mLinearEdges;                   //!< List of Selected linear edges
        /**
         * \proc            FIPointAxisWorkPlaneRequest
         *
         * \description     constructor
         *
         * \return          
         *
         * \prarm           pWorkPoints - List of selected work points
         *                  pSketchPoints - List of selected sketch points
         *                  pWorkAxes - List of selected work axes
         *                  pSketchLines - List of selected sketch lines
         *                  pVertexPoints - List of selected vertices
         *                  pLinearEdges - List of selected linear edges
         *
         * \note            
         *
         */
        public FIPointAxisWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<GF.PathedObject> pWorkPoints, 
                                           List<GF.PathedObject> pSketchPoints, List<GF.PathedObject> pWorkAxes, List<GF.PathedObject> pSketchLines,
                                           List<GF.PathedObject> pVertexPoints, List<GF.PathedObject> pLinearEdges)
            : base(gcDocument, gcComponent)
        { 
            try
            {
                mWorkPoints = pWorkPoints;
                mSketchPoints = pSketchPoints;
                mWorkAxes = pWorkAxes;
                mSketchLines = pSketchLines;
                mVertexPoints = pVertexPoints;
                mLinearEdges = pLinearEdges;

            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        /**
         * \proc            FIPointAxisWorkPlaneRequest destructor
         * *
         * \description     Destructor
         *
         * \return          
         *
         * \param           
         *
         * \note            
         *
         */
        private void FIPointAxisWorkPlaneRequestDestructor()
        {
        }

        /**
         * 
         * \proc            Execute
         *
         * \description     Execute point axis to workplane request
         *
         * \return          
         *
         * \param           status - status of the request
         *
         * \note            
         *
         */
        public override void Execute(ref FreewayStatus status)
        {
            Point3d pt;
            Line3d snapLine = null;
            
            FreewayDocument gcDocument = GetFreewayDocument();
            FreewayComponent gcComponent = GetFreewayComponent();
            FreewayOccurrencePath gcPath;

            pt = Point3d.kOrigin;
            snapLine = null;

            // Check for work point and pick the location, if it exists.
            if (mWorkPoints.Count > 0)
            {
                // When several selections are present, later blocks overwrite earlier ones. For
                // the point, the priority is vertex, then sketch point, then work point; for the
                // line, it is linear edge, then sketch line, then work axis. Only the first
                // element of each list is used.
                pt = ((FreewayWorkPoint)((T.TypedPathedObject<object, object>)mWorkPoints[0]).Object).Location;
                gcPath = new FreewayOccurrencePath(mWorkPoints[0]);
                pt = gcPath.NetTransformation * pt;
            }

            // Check for sketch point and pick the location, if it exists.
            if (mSketchPoints.Count > 0)
            {
                // A sketch point is taken first into model space through the sketch transform and
                // then through the occurrence path. The order matters whenever the two matrices do
                // not commute.
                Matrix3d cMatrix = ((SketchPoint)((T.TypedPathedObject<object, object>)mSketchPoints[0]).Object).Sketch.Transform;
                Point3d ptTemp = ((SketchPoint)((T.TypedPathedObject<object, object>)mSketchPoints[0]).Object).Position;
                pt = cMatrix * ptTemp;
                gcPath = new FreewayOccurrencePath(mSketchPoints[0]);
                pt = gcPath.NetTransformation * pt;
            }

            // Check for vertex and pick the location, if it exists.
            if (mVertexPoints.Count > 0)
            {
               T.PathedObject gcPathedObject = mVertexPoints[0];
               Matrix3d cMatrix = new FreewayOccurrencePath(gcPathedObject).NetTransformation;
               Point3d ptPos = (Point3d)((Autodesk.Catalyst.Components.Body.Objects.Vertex)((T.TypedPathedObject<object, object>)gcPathedObject).Object).Payload.Coordinates[0];
               // The vertex position is narrowed to single precision before it is stored back in
               // pt, so it can lose accuracy compared with the other point sources.
               Point3f ptTemp = (Point3f)(cMatrix * (Point3d)ptPos);
               pt.set(ptTemp.x, ptTemp.y, ptTemp.z);
            }

            // Check for work axis and pick the axis, if it exists.
            if (mWorkAxes.Count > 0)
            {
                snapLine = ((FreewayWorkAxis)((T.TypedPathedObject<object, object>)mWorkAxes[0]).Object).Location;
                Matrix3d cMatrix = new FreewayOccurrencePath(mWorkAxes[0]).NetTransformation;
                snapLine = (Line3d)snapLine.transformBy(cMatrix);
            }

            // Check for sketch lines and pick the axis, if it exists.
            if (mSketchLines.Count > 0)
            {
                Matrix3d cMatrix = ((SketchLine)((T.TypedPathedObject<object, object>)mSketchLines[0]).Object).Sketch.Transform;
                LineSeg3d ptLineSeg = ((SketchLine)((T.TypedPathedObject<object, object>)mSketchLines[0]).Object).LineSeg3d;
                Point3d ptTemp = ptLineSeg.start;
                Point3d ptStart = cMatrix * ptTemp;
                ptTemp = ptLineSeg.end;
                Point3d ptEnd = cMatrix * ptTemp;
                Matrix3d cPathMatrix = new FreewayOccurrencePath(mSketchLines[0]).NetTransformation;

                snapLine = new Line3d(ptStart, ptEnd);
                snapLine = (Line3d)snapLine.transformBy(cPathMatrix);
            }

            // Check for linear edge and pick the axis, if it exists.
            if (mLinearEdges.Count > 0)
            {
                Matrix3d cMatrix = new FreewayOccurrencePath(mLinearEdges[0]).NetTransformation;
                Curve3d cEdgeCurve;
                cEdgeCurve = ((Autodesk.Catalyst.Components.Body.Objects.Line)((T.TypedPathedObject<object, object>)mLinearEdges[0]).Object).Curve;
                Line3d edgeLine = null;
                // Only a curve that reports itself as linear sets the line. A non-linear edge
                // leaves any earlier axis or sketch line in place.
                if (cEdgeCurve.isLinear(out edgeLine))
                {
                    //Linear edge
                    if (edgeLine != null)
                    {
                        snapLine = (Line3d)edgeLine.transformBy(cMatrix);

                    }
                }
            }


            BoundedPlane wpInfo = null;
            // Without any line there is no plane, so the request adds nothing and records no
            // transaction.
            if (null != snapLine)
            {
                wpInfo = FIModelingUtil.GetPointAxisPlaneInfo(pt, snapLine);
            }

            // The plane is built in world space and then mapped into the active component.
            // Inverting the component transform turns world coordinates into component-local ones.
            // The same steps are used by every request in this file.
            if (wpInfo != null)
            {
                // Create the new work plane in freeway as the XY plane of the transform with origin at
                // the given point and line bein the y-axis.  Note that freeway always puts it in the
                // global coordinate system.

                // Set target transform for your creation:
                Matrix3d cNewWPMatrix = GetActiveComponentTransform();

                // Turn it into a referential transform rather than a mapping transform.
                cNewWPMatrix.invert();

                // Transform your creation:
                BoundedPlane cNewWPInfo = (BoundedPlane)(object)wpInfo.transformBy(cNewWPMatrix);

                // Create new plane object and add to doc.
                FreewayWorkPlane gcWorkPlane = new FreewayWorkPlane(gcComponent, cNewWPInfo);
                if (gcWorkPlane != null)
                {
                    // The plane is added here, and the transaction that follows is only a record
                    // of it; undo and redo then remove and add this same object.
                    gcComponent.WorkFeatures.Add(gcWorkPlane);
             

                    //  Create a transaction to record the workplane
                    FIWorkplaneTransaction gcTransaction = new FIWorkplaneTransaction(GetFreewayDocument(), gcWorkPlane, GetPreviewFlag());
                }
            }
        }
        /**
         * \proc            Dispose
         *
         * \description     Destructor
         *
         * \return          
         *
         * \param           disposing - flag to indicate whether to dispose managed objects or not.
         *
         * \note            
         *
         */
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    public class FIAnglePlaneWorkPlaneRequest : FIWorkGeometryRequest
    {
        private List<GF.PathedObject> mEdges;                   //!< List of Selected edges

        private List<GF.PathedObject> mAxes;                   //!< List of Selected work axes

        private List<GF.PathedObject> mSketchLines;                   //!< List of Selected sketch lines

        private double mAngle;                                  //!< Angle for the thrid point of the plane.
        /**
         * \proc            FIAnglePlaneWorkPlaneRequest
         *
         * \description     constructor
         *
         * \return          
         *
         * \prarm           pEdges - List of Selected edges
         *                  pAxes - List of Selected work axes.
         *                  pSketchLines - List of Selected work sketch lines
         *                  pAngle - Angle for the thrid point of the plane.
         *
         * \note            
         *
         */
        public FIAnglePlaneWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<GF.PathedObject> pEdges, List<GF.PathedObject> pAxes, 
                                           List<GF.PathedObject> pSketchLines, double pAngle)
            : base(gcDocument, gcComponent)
        { 
            try
            {
                mEdges = pEdges;
                mAngle = pAngle;
                mAxes = pAxes;
                mSketchLines = pSketchLines;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        /**
         * \proc            FIAnglePlaneWorkPlaneRequest
         * *
         * \description     Destructor
         *
         * \return          
         *
         * \param           
         *
         * \note            
         *
         */
        private void FIAnglePlaneWorkPlaneRequestDestructor()
        {
        }

        /**
         * 
         * \proc            Execute
         *
         * \description     Execute angle plane to work plane request.
         *
         * \return          
         *
         * \param           status - status of the request
         *
         * \note            
         *
         */
        public override void Execute(ref FreewayStatus status)
        {
            Point3d ptStart, ptEnd, ptMid;
            double sfScaleFactor;
            LineSeg3d axisLineSeg;
            Line3d axisLine;
            Vector3d unitEnd, unitMid, crossVec, rotVec, revitPlaneNormal, revitPlaneXAxis;
            
            FreewayDocument gcDocument = GetFreewayDocument();
            FreewayComponent gcComponent = GetFreewayComponent();

            ptStart = new Point3d();
            ptEnd = new Point3d();
            ptMid = new Point3d();

            //Perpendicular angle

            // Check for edge and pick the two ends, if it exists.
            if (mEdges.Count > 0)
            {
                Matrix3d cMatrix  = new FreewayOccurrencePath(mEdges[0]).NetTransformation;
                FreewayBody gcFreewayBody = (FreewayBody)((B.Edge)((T.TypedPathedObject<object, object>)mEdges[0]).Object).Payload.Body;
                Curve3d cEdgeCurve = ((B.Line)((T.TypedPathedObject<object, object>)mEdges[0]).Object).Curve;
                cEdgeCurve = (Curve3d)cEdgeCurve.transformBy(cMatrix);

                // Parameters 0, 0.5 and 1 give the ends and the midpoint only when the curve is
                // parameterised over [0, 1].
                ptStart = cEdgeCurve.evalPoint(0.0);
                ptEnd = cEdgeCurve.evalPoint(1.0);
                ptMid = cEdgeCurve.evalPoint(0.5);

            }


            // Check for work axis and pick the two ends, if it exists.
            if (mAxes.Count > 0)
            {
                // When more than one source list is filled, the later block overwrites the ends,
                // so sketch lines win over axes and axes win over edges.
                Matrix3d cMatrix = new FreewayOccurrencePath(mAxes[0]).NetTransformation;
                axisLine = ((GM.WorkAxis)((T.TypedPathedObject<object, object>)mAxes[0]).Object).Location;
                axisLine = (Line3d)axisLine.transformBy(cMatrix);
                ptStart = (Point3d)axisLine.evalPoint(0.0);
                ptEnd = (Point3d)axisLine.evalPoint(1.0);
                ptMid = (Point3d)axisLine.evalPoint(0.5);

                //Scale axisLength if it is a fixed workplane.
                if (((GM.WorkAxis)((T.TypedPathedObject<object, object>)mAxes[0]).Object).Fixed)
                {
                    Matrix3d cIdentityMatrix = Matrix3d.Identity;
                    Point3d cPoint;
                    cPoint = cIdentityMatrix.getTranslation();
                    // The pixel size is measured at the origin of an identity matrix, that is, at
                    // the world origin, not at the axis.
                    sfScaleFactor = ((GM.ModelDocument)GetFreewayDocument()).ActiveModelSheet.Scene.View.GetPixelSize(cPoint);
                    double newSideLength = FreewayWorkPlaneGraphicsFactory.FIXED_WORKPLANE_SIDE_LENGTH * sfScaleFactor;
                    // scaleBy moves each end away from the midpoint by newSideLength, so a fixed
                    // axis takes its span from the screen pixel size at the origin rather than
                    // from its stored length. The midpoint itself does not change.
                    ptStart = ptStart.scaleBy(newSideLength, ptMid);
                    ptEnd = ptEnd.scaleBy(newSideLength, ptMid);
                }

            }

            // Check for sketch lines and pick the two ends, if it exists.
            if (mSketchLines.Count > 0)
            {
                Matrix3d cPathMatrix = new FreewayOccurrencePath(mSketchLines[0]).NetTransformation;
                Matrix3d cMatrix = ((SketchLine)((T.TypedPathedObject<object, object>)mSketchLines[0]).Object).Sketch.Transform;
                // The sketch transform is applied to the segment before the path transform. This
                // is the same order used for sketch points and lines in
                // FIPointAxisWorkPlaneRequest, so swapping it there or here changes the result
                // whenever both transforms are not identity.
                axisLineSeg = ((SketchLine)((T.TypedPathedObject<object, object>)mSketchLines[0]).Object).LineSeg3d;
                axisLineSeg = (LineSeg3d)axisLineSeg.transformBy(cMatrix);

                ptStart = axisLineSeg.start;
                ptStart = cPathMatrix * ptStart;
                ptEnd = axisLineSeg.end;
                ptEnd = cPathMatrix * ptEnd;
                ptMid = axisLineSeg.midPoint;
                ptMid = cPathMatrix * ptMid;
            }

            // The plane normal lies along the axis direction rotated by mAngle about the axis
            // itself, so the plane contains the axis and sits at mAngle from the reference
            // direction chosen by perpVector. If ptStart equals ptEnd this vector is zero and the
            // result has no usable direction.
            unitEnd = ptStart - ptEnd;
            unitEnd.normalize();
            unitMid = unitEnd.perpVector();
            unitMid = unitMid.normal();
            crossVec = unitEnd.crossProduct(unitMid);
            rotVec = crossVec.rotateBy(mAngle, unitEnd);
            rotVec.normalize();
            revitPlaneXAxis = rotVec * ptStart.distanceTo(ptEnd);

            // Scaling by 1.2 keeps the direction unchanged; only the length differs from the x
            // axis vector. For example, a 10 unit axis gives a normal vector 12 units long.
            revitPlaneNormal = revitPlaneXAxis * 1.2; //Arbitrarily "tall" compared to x axis

            BoundedPlane wpInfo = new BoundedPlane(ptMid, revitPlaneNormal);

            if (wpInfo != null)
            {
                // Create the new work plane in freeway as the XY plane of the transform with origin at
                // the given point and line bein the y-axis.  Note that freeway always puts it in the
                // global coordinate system.

                // Set target transform for your creation:
                Matrix3d cNewWPMatrix = GetActiveComponentTransform();

                // Turn it into a referential transform rather than a mapping transform.
                cNewWPMatrix.invert();

                // Transform your creation:
                BoundedPlane cNewWPInfo = (BoundedPlane)(object)wpInfo.transformBy(cNewWPMatrix);

                // Create new plane object and add to doc.
                FreewayWorkPlane gcWorkPlane = new FreewayWorkPlane(gcComponent, cNewWPInfo);
                if (gcWorkPlane != null)
                {
                    gcComponent.WorkFeatures.Add(gcWorkPlane);
                   
                    //  Create a transaction to record the workplane
                    FIWorkplaneTransaction gcTransaction = new FIWorkplaneTransaction(GetFreewayDocument(), gcWorkPlane, GetPreviewFlag());
                }
            }
        }
        /**
         * \proc            Dispose
         *
         * \description     Destructor
         *
         * \return          
         *
         * \param           disposing - flag to indicate whether to dispose managed objects or not.
         *
         * \note            
         *
         */
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
            }
            else
            {
                base.Dispose(false);
            }
        }
    }


    public class FIOnPathWorkPlaneRequest : FIWorkGeometryRequest
    {
        private T.PathedObject mEdge;                   //!< Selected edge

        private T.PathedObject mAxis;                   //!< Selected axis

        private T.PathedObject mSketchCurve;            //!< Selected sketch curve

        private Point3d mPoint;                         //!< Point on the curve/axis/sketch curve.
        /**
         * \proc            FIOnPathWorkPlaneRequest
         *
         * \description     constructor
         *
         * \return          
         *
         * \param           pEdge - selected edge
         *                  pAxis - selected axis.
         *                  pSketchCurve - selected sketch curve
         *                  pPt - Point on the curve/axis
         *
         * \note            
         *
         */
        public FIOnPathWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, T.PathedObject pEdge, T.PathedObject pAxis, 
                                           T.PathedObject pSketchCurve, Point3d pPt)
            : base(gcDocument, gcComponent)
        { 
            try
            {
                mEdge = pEdge;
                mAxis = pAxis;
                mSketchCurve = pSketchCurve;
                mPoint = pPt;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        /**
         * \proc            FIOnPathWorkPlaneRequest
         * *
         * \description     Destructor
         *
         * \return          
         *
         * \param           
         *
         * \note            
         *
         */
        private void FIOnPathWorkPlaneRequestDestructor()
        {
        }

        /**
         * 
         * \proc            Execute
         *
         * \description     Execute plane on the given path request.
         *
         * \return          
         *
         * \param           status - status of the request
         *
         * \note            
         *
         */
        public override void Execute(ref FreewayStatus status)
        {
            Curve3d wpCurve;
            double u = 0.0;
            
            FreewayDocument gcDocument = GetFreewayDocument();
            FreewayComponent gcComponent = GetFreewayComponent();

            wpCurve = null;

            // Check for edge and pick the location on it, if it exists.
            if (mEdge != null)
            {
                wpCurve = ((B.Line)((T.TypedPathedObject<object, object>)mEdge).Object).Curve;
                Matrix3d cMatrix = new FreewayOccurrencePath(mEdge).NetTransformation;
                wpCurve = (Curve3d)wpCurve.transformBy(cMatrix);
                // The picked point is carried through the same transform as the curve, so paramOf
                // works in one coordinate space.
                mPoint = cMatrix * mPoint;
                u = wpCurve.paramOf(mPoint);
                double lower, upper, iStart, iEnd;
                // A closed curve has no distinct start and end points, so its parameter interval
                // is used as the bounds instead.
                if (wpCurve.isClosed())
                {
                    lower = wpCurve.interval.lower;
                    upper = wpCurve.interval.upper;
                }
                else
                {
                    Point3d startPts = new Point3d();
                    Point3d endPts = new Point3d();
                    wpCurve.hasStartPoint(ref startPts);
                    wpCurve.hasEndPoint(ref endPts);
                    lower = wpCurve.paramOf(startPts);
                    upper = wpCurve.paramOf(endPts);
                }
                // A parameter within the point tolerance beyond either end is kept as it is; only
                // one further outside is clamped to the end. For example, with bounds [0, 5], u =
                // 5.5 becomes 5.
                iStart = lower - Tol.defaultTol.equalPoint;
                iEnd = upper + Tol.defaultTol.equalPoint;
                if (u < iStart)
                    u = lower;
                if(u > iEnd)
                    u = upper;
            }

            // Check for work axis and pick the location on it, if it exists.
            else if (mAxis != null)
            {
                wpCurve = ((GM.WorkAxis)((T.TypedPathedObject<object, object>)mAxis).Object).Location;
                Matrix3d cMatrix = new FreewayOccurrencePath(mAxis).NetTransformation;
                wpCurve = (Curve3d)wpCurve.transformBy(cMatrix);
                mPoint = cMatrix * mPoint;
                u = wpCurve.paramOf(mPoint);
                // The lower check compares u against the point tolerance instead of 0, so any u
                // below that tolerance, including small positive values, becomes 0. The upper
                // bound of 1 is compared without tolerance.
                if (u < Tol.defaultTol.equalPoint)
                   u = 0.0;
                if (u > 1.0)
                   u = 1.0;
            }

            // Check for sketch curve and pick the location on it, if it exists.
            else if (mSketchCurve != null)
            {
                // The sketch curve and point go through the sketch transform first and then the
                // occurrence path, each applied to both, so the two stay in the same space.
                Matrix3d cMatrix = ((SketchCurve)((T.TypedPathedObject<object, object>)mSketchCurve).Object).Sketch.Transform;
                Matrix3d cPathMatrix = new FreewayOccurrencePath(mSketchCurve).NetTransformation;

                wpCurve = ((SketchCurve)((T.TypedPathedObject<object, object>)mSketchCurve).Object).Curve3d;
                wpCurve = (Curve3d)wpCurve.transformBy(cMatrix);
                mPoint = cMatrix * mPoint;
                wpCurve = (Curve3d)wpCurve.transformBy(cPathMatrix);
                mPoint = cPathMatrix * mPoint;
                u = wpCurve.paramOf(mPoint);
                double lower, upper, iStart, iEnd;
                if (wpCurve.isClosed())
                {
                    lower = wpCurve.interval.lower;
                    upper = wpCurve.interval.upper;
                }
                else
                {
                    Point3d startPts = new Point3d();
                    Point3d endPts = new Point3d();
                    wpCurve.hasStartPoint(ref startPts);
                    wpCurve.hasEndPoint(ref endPts);
                    lower = wpCurve.paramOf(startPts);
                    upper = wpCurve.paramOf(endPts);
                }
                iStart = lower - Tol.defaultTol.equalPoint;
                iEnd = upper + Tol.defaultTol.equalPoint;
                if (u < iStart)
                    u = lower;
                if (u > iEnd)
                    u = upper;
            }

            //Get the required output
            List<Vector3d> arrGeomDerivs = null;
            Vector3d egeomDeriv = new Vector3d();
            if (null != wpCurve)
            {
                // The first derivative at u is the tangent, and it becomes the plane normal, so
                // the plane stands perpendicular to the path. mPoint is then snapped onto the
                // curve.
                Point3d rPt = wpCurve.evalPoint(u, 1, out arrGeomDerivs);
                mPoint = rPt;
                if (arrGeomDerivs.Count > 0)
                {
                    egeomDeriv = arrGeomDerivs[0];
                }
            }
            // If there is no source curve, mPoint is used untransformed and the normal is the zero
            // vector from new Vector3d().
            BoundedPlane wpInfo = new BoundedPlane(mPoint, egeomDeriv);

            if (wpInfo != null)
            {
                // Create the new work plane in freeway as the XY plane of the transform with origin at
                // the given point and line bein the y-axis.  Note that freeway always puts it in the
                // global coordinate system.

                // Set target transform for your creation:
                Matrix3d cNewWPMatrix = GetActiveComponentTransform();

                // Turn it into a referential transform rather than a mapping transform.
                cNewWPMatrix.invert();

                // Transform your creation:
                BoundedPlane cNewWPInfo = (BoundedPlane)(object)wpInfo.transformBy(cNewWPMatrix);

                // Create new plane object and add to doc.
                FreewayWorkPlane gcWorkPlane = new FreewayWorkPlane(gcComponent, cNewWPInfo);
                if (gcWorkPlane != null)
                {
                    gcComponent.WorkFeatures.Add(gcWorkPlane);
                    
                    //  Create a transaction to record the workplane
                    FIWorkplaneTransaction gcTransaction = new FIWorkplaneTransaction(GetFreewayDocument(), gcWorkPlane, GetPreviewFlag());
                }
            }
        }
        /**
         * \proc            Dispose
         *
         * \description     Destructor
         *
         * \return          
         *
         * \param           disposing - flag to indicate whether to dispose managed objects or not.
         *
         * \note            
         *
         */
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    public class FITwoAxisWorkPlaneRequest : FIWorkGeometryRequest
    {
        private List<T.PathedObject> mWorkAxes;                   //!< List of Selected work axes

        private List<T.PathedObject> mSketchLines;                   //!< List of Selected sketch lines

        private List<T.PathedObject> mEdges;                   //!< List of Selected edges
        /**
         * \proc            FITwoAxisWorkPlaneRequest
         *
         * \description     constructor
         *
         * \return          
         *
         * \prarm           pWorkAxes - List of selected work axis.
         *                  pSketchLines - List of selected work sketch lines
         *                  pEdges - List of edges
         *
         * \note            
         *
         */
        public FITwoAxisWorkPlaneRequest(FreewayDocument gcDocument, FreewayComponent gcComponent, List<T.PathedObject> pWorkAxes, 
                                          List<T.PathedObject> pSketchLines, List<T.PathedObject> pEdges)
            : base(gcDocument, gcComponent)
        { 
            try
            {
                mWorkAxes = pWorkAxes;
                mSketchLines = pSketchLines;
                mEdges = pEdges;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        /**
         * \proc            FITwoAxisWorkPlaneRequest
         * *
         * \description     Destructor
         *
         * \return          
         *
         * \param           
         *
         * \note            
         *
         */
        private void FITwoAxisWorkPlaneRequestDestructor()
        {
        }

        /**
         * 
         * \proc            Execute
         *
         * \description     Execute the work plane through two lines request.
         *
         * \return          
         *
         * \param           status - status of the request
         *
         * \note            
         *
         */
        public override void Execute(ref FreewayStatus status)
        {
            FreewayComponent gcComponent = GetFreewayComponent();
            List<Line3d> lines = new List<Line3d>();

            // The selected lines in world space: work axes, then sketch lines, then linear edges.
            foreach (T.PathedObject pAxis in mWorkAxes)
            {
                lines.Add((Line3d)((GM.WorkAxis)pAxis.Object).Location.transformBy(new FreewayOccurrencePath(pAxis).NetTransformation));
            }
            foreach (T.PathedObject pSketchLine in mSketchLines)
            {
                SketchLine gcSketchLine = (SketchLine)pSketchLine.Object;
                Line3d sketchLine = (Line3d)gcSketchLine.Line3d.transformBy(gcSketchLine.Sketch.Transform);
                lines.Add((Line3d)sketchLine.transformBy(new FreewayOccurrencePath(pSketchLine).NetTransformation));
            }
            foreach (T.PathedObject pEdge in mEdges)
            {
                Line3d edgeLine = null;
                if (((B.Edge)pEdge.Object).Curve.isLinear(out edgeLine) && edgeLine != null)
                {
                    lines.Add((Line3d)edgeLine.transformBy(new FreewayOccurrencePath(pEdge).NetTransformation));
                }
            }

            // Two lines span one plane when they cross or run side by side; colinear or skew
            // lines span none, and nothing is added.
            if (lines.Count < 2 || lines[0].isColinearTo(lines[1], Tol.defaultTol))
            {
                return;
            }
            Point3d ptOnPlane = lines[0].pointOnLine;
            Vector3d planeNormal;
            if (lines[0].isParallelTo(lines[1], Tol.defaultTol))
            {
                planeNormal = lines[0].direction.crossProduct(lines[1].pointOnLine - ptOnPlane);
            }
            else if (lines[0].intersectWith(lines[1], ref ptOnPlane, Tol.defaultTol))
            {
                planeNormal = lines[0].direction.crossProduct(lines[1].direction);
            }
            else
            {
                return;
            }
            BoundedPlane wpInfo = new BoundedPlane(ptOnPlane, planeNormal);

            // Set target transform for your creation, as a referential transform:
            Matrix3d cNewWPMatrix = GetActiveComponentTransform();
            cNewWPMatrix.invert();
            BoundedPlane cNewWPInfo = (BoundedPlane)(object)wpInfo.transformBy(cNewWPMatrix);

            // Create new plane object and add to doc.
            FreewayWorkPlane gcWorkPlane = new FreewayWorkPlane(gcComponent, cNewWPInfo);
            gcComponent.WorkFeatures.Add(gcWorkPlane);

            //  Create a transaction to record the workplane
            FIWorkplaneTransaction gcTransaction = new FIWorkplaneTransaction(GetFreewayDocument(), gcWorkPlane, GetPreviewFlag());
        }
        /**
         * \proc            Dispose
         *
         * \description     Destructor
         *
         * \return          
         *
         * \param           disposing - flag to indicate whether to dispose managed objects or not.
         *
         * \note            
         *
         */
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                base.Dispose(true);
            }
            else
            {
                base.Dispose(false);
            }
        }
    }

    /// <summary>
    /// Records one work plane creation. Undo removes the plane from its component and Redo adds it
    /// back. Both hold the same plane object across repeats.
    /// </summary>
    class FIWorkplaneTransaction : FT.FIFreewayTransaction
    {
        FreewayWorkPlane mWorkplane;

        public FIWorkplaneTransaction(FreewayDocument gcDocument, FreewayWorkPlane wp, bool bPreview)
            : base(gcDocument, bPreview)
        {
            try
            {
                mWorkplane = wp;
            }
            catch
            {
                ((IDisposable)this).Dispose();
                throw;
            }
        }
        /**
         * \proc            Undo
         *
         * \description     Undo function for the workplane creation transaction
         *
         * \return void.          
         *
         * \param.           
         *
         * \note            
         */
        public override void Undo()
        {
            // Undo and Redo act on the component the plane reports, which is the component it was
            // added to in Execute.
            FreewayWorkPlane p = mWorkplane;
            ((FreewayComponent)p.Component).WorkFeatures.Remove(p);
        }
        /**
         * \proc            Redo
         *
         * \description     Redo function for the workplane creation transaction
         *
         * \return void.          
         *
         * \param.           
         *
         * \note            
         */
        public override void Redo()
        {
            FreewayWorkPlane p = mWorkplane;
            ((FreewayComponent)p.Component).WorkFeatures.Add(p);
        }
    }
}
