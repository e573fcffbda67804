// Stand-in for the modeller's object model: a 3-D annotation distance between two circle centres.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DATwoCircleLinearDim : Freeway3DADimension
    {
        public Freeway3DATwoCircleLinearDim(FreewayComponent component, FreewayAnnotationPlane annotationPlane, ulong dimensionHandle, Point3d textPoint,
            TagIdType edgeId1, FreewayOccurrencePath edgePath1, TagIdType edgeId2, FreewayOccurrencePath edgePath2)
            : base(component, annotationPlane, dimensionHandle, textPoint, edgeId1, edgeId2)
        {
        }
    }
}
