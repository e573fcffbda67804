using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    /// <summary>
    /// <b>EllipseCenter2PtSketchRequest</b>
    /// <p>
    /// Provides the ability to create ellipses based on a center point and two weight points
    /// in a sketch.
    /// </p>
    /// <p>
    /// To use this class, instantiate it with relevent info.  Call execute to actually create
    /// the ellipse derived from the request data.
    /// </p>
    /// </summary>
    public class EllipseCenter2PtSketchRequest : SketchingRequest
    {
        /// <summary>
        /// EllipseCenter2PtSketchRequest Constructor
        /// </summary>
        /// <param name="reqData">SketchRequestData that contains the information used by the request to create an ellipse.</param>
        public EllipseCenter2PtSketchRequest(SketchRequestData reqData)
            :
            base(reqData)
        {
        }

        /// <summary>
        /// Returns the resulting ellipse that this request creates.
        /// </summary>
        public SketchEllipArc Ellipse
        {
            get
            {
                return mEllipse;
            }
        }

        /// <summary>
        /// Creates the ellipse based on the data provided to the constructor.
        /// After execution, the created ellipse can be retrieved through Ellipse.
        /// </summary>
        /// <param name="status">Written by execute upon success or failure of the execution</param>
        public override void Execute(ref FreewayStatus status)
        {
            // The request data must hold an EllipArc3d, or the dereference below throws.
            EllipArc3d ellipArc = mRequestData.Curve as EllipArc3d;
            // A new sketch point is made for the center, so the ellipse never shares an existing
            // point.
            SketchPoint center = new SketchPoint(ellipArc.center, Sketch);

            // The axes are copied from the given arc, so its extent and the two weight points it
            // came from decide the shape.
            mEllipse = new SketchEllipArc(center, ellipArc.majorAxis, ellipArc.minorAxis);

            // Constructing the transaction is the only step after building the ellipse; status is
            // never written here.
            CreateCurvesTransaction request = new CreateCurvesTransaction(FreewayDocument, mEllipse);
        }

        private SketchEllipArc mEllipse;
    }
}
