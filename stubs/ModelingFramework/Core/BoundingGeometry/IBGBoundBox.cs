// Stand-in for the modelling framework: an object bounded by a box.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Core.BoundingGeometry
{
    public interface IBGBoundBox
    {
        bool getBoundBox(out Point3d center, out Vector3d u, out Vector3d v, out Vector3d w, out double[] sizes);
    }
}
