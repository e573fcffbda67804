// Stand-in for the modelling framework: an object bounded by a sphere.
using Autodesk.Catalyst.Components.Core.Math;

namespace Autodesk.Catalyst.Components.Core.BoundingGeometry
{
    public interface IBGBoundSphere
    {
        bool getBoundSphere(out Point3d center, out double radius);
    }
}
