// Stand-in for the modeller's object model: a 3-D annotation angle between two lines.
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class Freeway3DATwoLineAngularDim : Freeway3DADimension
    {
        public Freeway3DATwoLineAngularDim(FreewayComponent component, FreewayAnnotationPlane annotationPlane, ulong dimensionHandle, Point3d textPoint,
            TagIdType edgeId1, FreewayOccurrencePath edgePath1, TagIdType edgeId2, FreewayOccurrencePath edgePath2)
            : base(component, annotationPlane, dimensionHandle, textPoint, edgeId1, edgeId2)
        {
            IsAngularDim = true;
        }

        /// <summary>Where the dimension's text was when its edit began.</summary>
        public Autodesk.Catalyst.Components.Core.Math.Point3d TextPositionBeforeEditing { get; set; }

        /// <summary>Works out where the angle's text goes on the plane (the kernel measures the lines; nothing here).</summary>
        public void CaculateAngleTextUV()
        {
        }
    }
}
