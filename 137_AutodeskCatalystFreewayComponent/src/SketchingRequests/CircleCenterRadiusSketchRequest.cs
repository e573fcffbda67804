// <summary> Contains the CircleCenterRadiusSketchRequest class. </summary>
namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// Creates a Circle curve on a sketch.
    /// </summary>
    public class CircleCenterRadiusSketchRequest : SketchingRequest
    {
        /// <summary>
        /// Holds the created Circle.
        /// </summary>
        private SketchCircArc mCircle;

        /// <summary>
        /// Initializes a new instance of the <see cref="CircleCenterRadiusSketchRequest"/> class.
        /// </summary>
        public CircleCenterRadiusSketchRequest(SketchRequestData reqData)
            : base(reqData)
        {
        }

        /// <summary>
        /// Gets the created Circle as a ne SketchCurve.
        /// </summary>
        public SketchCircArc Circle
        {
            get
            {
                return mCircle;
            }
        }

        /// <summary>
        /// Executes the circle sketch request.
        /// </summary>
        /// <param name="status">Freeway status.</param>
        public override void Execute(ref FreewayStatus status)
        {
            // Get the data for the center point and a point on the circle
            PointSketchData point1Data = mRequestData.PointsData[0];
            // The first point is the center. The second point only sets the radius.
            PointSketchData point2Data = mRequestData.PointsData[1];

            // The radius is the distance between the two points.
            Point3d viPnt1 = point1Data.Point;
            Point3d viPnt2 = point2Data.Point;

            SketchPoint pointOnSketchPlane = new SketchPoint(viPnt1, Sketch);
                
            // For example, a center of (1,1,0) and an edge point of (4,5,0) give a radius of 5.
            mCircle = new SketchCircArc(
                pointOnSketchPlane,
                mRequestData.ConstrainedPlane.normal,
                viPnt1.distanceTo(viPnt2));

            new CreateCurvesTransaction(FreewayDocument, mCircle);
        }
    }
}
