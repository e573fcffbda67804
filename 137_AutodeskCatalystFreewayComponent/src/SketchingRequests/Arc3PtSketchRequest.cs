/*
 * Builds a circular arc through three picked points, normal to the constrained plane, and records
 * it with a CreateCurvesTransaction. Execute needs at least three entries in PointsData, and
 * CircArc returns the arc it built.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    public class Arc3PtSketchRequest : SketchingRequest
    {
        SketchCircArc mCircArc;

        public Arc3PtSketchRequest (SketchRequestData reqData)
            : base(reqData)
        {
        }

        public SketchCircArc CircArc {
            get { return mCircArc; }
        }

        public override void Execute(ref FreewayStatus status)
        {
            PointSketchData psd0 = mRequestData.PointsData[0];
            PointSketchData psd1 = mRequestData.PointsData[1];
            PointSketchData psd2 = mRequestData.PointsData[2];

            // Points 0 and 1 go through FetchSketchPoint, while point 2 is passed as a raw
            // position in the middle argument and point 1's sketch point comes last.
            mCircArc = new SketchCircArc(
                             mRequestData.ConstrainedPlane.normal,
                             psd0.FetchSketchPoint(this.Sketch),
                             psd2.Point,
                             psd1.FetchSketchPoint(this.Sketch));

            CreateCurvesTransaction createCrvsTrans = new CreateCurvesTransaction(FreewayDocument, mCircArc);
        }
    }
}
