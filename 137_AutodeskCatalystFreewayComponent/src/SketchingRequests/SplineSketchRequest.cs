/*
 * Builds a sketch spline from the request data and exposes the result through Spline and Points.
 * It does so only when there are at least two points and the curve is a NurbCurve3d. A sketch
 * point is fetched for each input point, but when the first and last points coincide within the
 * default tolerance, the first sketch point is reused as the last. The curve and the points are
 * then wrapped in a SketchSpline, and a CreateCurvesTransaction is created for it. Until Execute
 * succeeds, both properties stay null.
 */
namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    using System.Collections.Generic;
    using Autodesk.Catalyst.Components.Core.Math;
    using Objects = Autodesk.Catalyst.Freeway.PlugIns.Objects;

    public class SplineSketchRequest : SketchingRequest
    {   
        private Objects.SketchSpline mCurve;
        private List<Objects.SketchPoint> mPoints;

        public SplineSketchRequest(SketchRequestData reqData) 
            : base(reqData)
        {   
        }

        public Objects.SketchSpline Spline
        {
            get
            {
                return mCurve;
            }
        }

        public List<Objects.SketchPoint> Points
        {
            get
            {
                return mPoints;
            }
        }

        public override void Execute(ref Objects.FreewayStatus status)
        {
            // Null request data, or fewer than two points, leaves both fields as they were and
            // does not touch status.
            if (mRequestData != null && mRequestData.PointsData.Count > 1)
            {
                // The "as" cast gives null for any other curve type, so such curves skip creation
                // without an error.
                NurbCurve3d spline = mRequestData.Curve as NurbCurve3d;
                if (spline != null)
                {
                    int numPoints = mRequestData.PointsData.Count;
                    mPoints = new List<Objects.SketchPoint>(numPoints);
                    Point3d startPoint = mRequestData.PointsData[0].Point;
                    Point3d endPoint = mRequestData.PointsData[numPoints-1].Point;
                    // Only the first and last input points decide whether the spline is closed;
                    // middle points are not checked.
                    bool isClosed = startPoint.isEqualTo(endPoint, Tol.defaultTol);                  
                    Objects.SketchPoint point = null; 
                    for(int i=0; i< numPoints; i++)
                    {
                        //The spline is closed so the first point is the same as the last point. 
                        if (isClosed && i == numPoints - 1)
                        {
                            // Reusing the same object makes the closing point identical to the
                            // start. For example, with four closed points, indices 0 to 2 are
                            // fetched and index 3 adds mPoints[0] again, giving four entries.
                            point = mPoints[0];
                        }
                        else
                        {
                            point = mRequestData.PointsData[i].FetchSketchPoint(Sketch);
                        }
                        mPoints.Add(point);
                    }
                    
                    mCurve = new Objects.SketchSpline(Sketch,spline, mPoints, false);

                    // The new transaction object is not kept by this request.
                    new CreateCurvesTransaction(FreewayDocument, (Objects.SketchCurve)mCurve);
                }
            }            
        }
    }
}
