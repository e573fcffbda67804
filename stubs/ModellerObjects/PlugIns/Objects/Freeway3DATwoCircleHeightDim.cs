// Stand-in for the modeller's object model: a 3-D height dimension between the centres of two
// circular edges, placed on an annotation plane.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DATwoCircleHeightDim : Freeway3DADimension
    {
        public Freeway3DATwoCircleHeightDim(FreewayComponent component, FreewayAnnotationPlane annotationPlane, ulong dimensionHandle, Point3d textPoint,
            TagIdType edgeId1, FreewayOccurrencePath edgePath1, TagIdType edgeId2, FreewayOccurrencePath edgePath2)
            : base(component, annotationPlane, dimensionHandle, textPoint, edgeId1, edgeId2)
        {
            EdgeId1 = edgeId1;
            EdgePath1 = edgePath1;
            EdgeId2 = edgeId2;
            EdgePath2 = edgePath2;
        }

        public TagIdType EdgeId1 { get; private set; }
        public FreewayOccurrencePath EdgePath1 { get; private set; }
        public TagIdType EdgeId2 { get; private set; }
        public FreewayOccurrencePath EdgePath2 { get; private set; }

        /// <summary>Places the text from the measured points, the alignment and the text point (kept as the text point here).</summary>
        public void CalculateTextUV(Point3d start, Point3d end, Vector3d alignment, Point3d textPoint)
        {
            PointOnDimension = textPoint;
        }
    }
}
