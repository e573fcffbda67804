// <summary>
// Contains the Circle3TangentSketchRequest class.
// </summary>
namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Freeway.PlugIns.Objects;

    /// <summary>
    /// Creates a Circle Arc curve on a sketch.
    /// </summary>
    public class Circle3TangentSketchRequest : SketchingRequest
    {
        /// <summary>
        /// Holds the created circle.
        /// </summary>
        private SketchCircArc mCircle;

        /// <summary>
        /// Initializes a new instance of the <see cref="Circle3TangentSketchRequest"/> class.
        /// </summary>
        public Circle3TangentSketchRequest(SketchRequestData reqData)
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
            // Get the curve who's parameters will use to create the circle
            CircArc3d circleMath = mRequestData.Curve as CircArc3d;

            // When Curve is not a CircArc3d, no circle or transaction is made, and Circle returns
            // null.
            if (circleMath != null)
            {                
                SketchPoint center = new SketchPoint(circleMath.center, Sketch);
                                               
                // The normal is taken from the computed circle, not from the constrained plane.
                mCircle = new SketchCircArc(
                    center,
                    circleMath.normal,
                    circleMath.radius);

                new CreateCurvesTransaction(FreewayDocument, mCircle);
            }
        }
    }
}
