/*
 * Builds a circular arc from a centre (point 0) and two further points, normal to the constrained
 * plane, and records it with a CreateCurvesTransaction. The centre comes from FetchSketchPoint;
 * points 1 and 2 reuse a sketch point already at their position or get a new one. Execute needs at
 * least three entries in PointsData.
 */
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

namespace Autodesk.Catalyst.Freeway.Components.SketchingRequests
{
    public class ArcCenter2PtSketchRequest : SketchingRequest
    {
        SketchCircArc mCircArc;

        public ArcCenter2PtSketchRequest (SketchRequestData reqData)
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

            // An existing sketch point at this position is reused, so the arc joins the curves
            // already there.
            SketchPoint sp1 = this.Sketch.GetSketchPointForPosition(psd1.Point);
            if (sp1 == null)
            {
                sp1 = new SketchPoint(psd1.Point, this.Sketch);
            }

            SketchPoint sp2 = this.Sketch.GetSketchPointForPosition(psd2.Point);
            if (sp2 == null)
            {
                sp2 = new SketchPoint(psd2.Point, this.Sketch);
            }

            // Unlike the three-point arc, the centre comes first and the plane normal second.
            mCircArc = new SketchCircArc(
                             psd0.FetchSketchPoint(this.Sketch),
                             mRequestData.ConstrainedPlane.normal,
                             sp1,
                             sp2);

            CreateCurvesTransaction createCrvsTrans = new CreateCurvesTransaction(FreewayDocument, mCircArc);
        }
    }
}
