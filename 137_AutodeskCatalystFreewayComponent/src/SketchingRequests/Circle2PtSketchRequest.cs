// <summary> Contains the Circle2PtSketchRequest class. </summary>
namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// Creates a Circle curve on a sketch.
    /// </summary>
    public class Circle2PtSketchRequest : SketchingRequest
    {
        /// <summary>
        /// Holds the created Circle.
        /// </summary>
        private SketchCircArc mCircle;

        /// <summary>
        /// Initializes a new instance of the <see cref="Circle2PtSketchRequest"/> class.
        /// </summary>
        /// <param name="reqData"> The request data of the execute method. </param>
        public Circle2PtSketchRequest(
            SketchRequestData reqData)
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
            // The data that makes the circle
            PointSketchData point1Data = mRequestData.PointsData[0];
            // PointsData must hold at least two entries, otherwise indexing throws.
            PointSketchData point2Data = mRequestData.PointsData[1];

            Point3d p1 = point1Data.Point;
            Point3d p2 = point2Data.Point;
            // This distance is the diameter, because the two picked points are opposite ends of
            // the circle.
            double radius = p1.distanceTo(p2);
            // The center is the midpoint. For example, p1 (0,0,0) and p2 (4,0,0) give the center
            // (2,0,0) and a radius of 4 / 2 = 2.
            Point3d center = p1 + 0.5 * (p2 - p1);

            SketchPoint cnter = new SketchPoint(center, this.Sketch);
            
            // The circle lies in the constrained plane, oriented by that plane's normal, and is
            // centered on a new sketch point.
            mCircle = new SketchCircArc(
                cnter,
                mRequestData.ConstrainedPlane.normal,
                radius / 2);
            
            // The transaction registers the creation for undo when it is constructed.
            new CreateCurvesTransaction(FreewayDocument, mCircle);
        }
    }
}
