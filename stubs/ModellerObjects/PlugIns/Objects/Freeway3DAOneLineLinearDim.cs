// Stand-in for the modeller's object model: a 3-D annotation length of one line.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DAOneLineLinearDim : Freeway3DADimension
    {
        public Freeway3DAOneLineLinearDim(FreewayComponent component, FreewayAnnotationPlane annotationPlane, ulong dimensionHandle, Point3d textPoint,
            TagIdType edgeId, FreewayOccurrencePath edgePath)
            : base(component, annotationPlane, dimensionHandle, textPoint, edgeId)
        {
        }
    }
}
