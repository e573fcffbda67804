// <summary> Contains the Circle2TangentRadiusSketchRequest class. </summary>
namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Freeway.Components.FreewayFramework;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// Creates a Circle Arc curve on a sketch.
    /// </summary>
    public class Circle2TangentRadiusSketchRequest : SketchingRequest
    {
        /// <summary>
        /// Holds the created circle.
        /// </summary>
        private SketchCircArc mCircle;

        /// <summary>
        /// Initializes a new instance of the <see cref="Circle2TangentRadiusSketchRequest"/> class.
        /// </summary>
        public Circle2TangentRadiusSketchRequest(SketchRequestData reqData)
            : base(reqData)
        {
        }

        /// <summary>
        /// Gets the created circle as a ne SketchCurve.
        /// </summary>
        public SketchCircArc Circle
        {
            get
            {
                return mCircle;
            }
        }

        /// <summary>
        /// Executes the Circle2TangentRadius sketch request.
        /// </summary>
        /// <param name="status">Freeway status.</param>
        public override void Execute(ref FreewayStatus status)
        {
            // Get the curve who's parameters will use to create the circle
            CircArc3d circleMath = mRequestData.Curve as CircArc3d;

            // When the request data holds no CircArc3d, nothing is created and Circle stays null.
            if (circleMath != null)
            {
                SketchPoint center = new SketchPoint(circleMath.center, Sketch);

                // Center, normal and radius are all copied from the precomputed tangent circle.
                // Unlike the point-based requests, this one does not use the constrained plane's
                // normal.
                mCircle = new SketchCircArc(
                    center,
                    circleMath.normal,
                    circleMath.radius);

                new CreateCurvesTransaction(FreewayDocument, mCircle);
            }
        }
    }
}
