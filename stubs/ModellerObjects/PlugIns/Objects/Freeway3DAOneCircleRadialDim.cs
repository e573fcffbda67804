// Stand-in for the modeller's object model: a 3-D annotation radius of a circle.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DAOneCircleRadialDim : Freeway3DADimension
    {
        public Freeway3DAOneCircleRadialDim()
        {
        }

        public Freeway3DAOneCircleRadialDim(FreewayComponent component, FreewayAnnotationPlane annotationPlane, ulong dimensionHandle, Point3d textPoint,
            TagIdType edgeId, FreewayOccurrencePath edgePath)
            : base(component, annotationPlane, dimensionHandle, textPoint, edgeId)
        {
        }
    }
}
