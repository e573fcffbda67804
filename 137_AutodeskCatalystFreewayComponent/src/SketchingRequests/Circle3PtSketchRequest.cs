// <summary> Contains the Circle3PtSketchRequest class. </summary>
namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// Creates a Circle curve on a sketch.
    /// </summary>
    public class Circle3PtSketchRequest : SketchingRequest
    {
        /// <summary>
        /// Holds the created Circle.
        /// </summary>
        private SketchCircArc mCircle;

        /// <summary>
        /// Initializes a new instance of the <see cref="Circle3PtSketchRequest"/> class.
        /// </summary>
        public Circle3PtSketchRequest(SketchRequestData reqData)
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
        /// Execute the circle sketch request.
        /// </summary>
        /// <param name="status">Freeway status.</param>
        public override void Execute(ref FreewayStatus status)
        {
            PointSketchData point1Data = mRequestData.PointsData[0];
            PointSketchData point2Data = mRequestData.PointsData[1];
            // PointsData must hold at least three entries.
            PointSketchData point3Data = mRequestData.PointsData[2];

            Point3d p1 = point1Data.Point;
            Point3d p2 = point2Data.Point;
            Point3d p3 = point3Data.Point;

            // Create a ArcMath object to compute center of the circle.
            CircArc3d circMath = new CircArc3d(p1, p3, p2);
                        
            // The center comes from the computed circle, while the normal is taken from the
            // constrained plane and not from the arc.
            SketchPoint cnter = new SketchPoint(circMath.center, this.Sketch);
            mCircle = new SketchCircArc(
                        cnter,
                        mRequestData.ConstrainedPlane.normal,
                        circMath.radius);

            new CreateCurvesTransaction(FreewayDocument, mCircle);
        }
    }
}
