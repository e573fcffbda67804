// Stand-in for the modelling framework's math library: base of the planar surfaces (point and normal).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public abstract class PlanarEnt : Surface
    {
        public Point3d pointOnPlane;
        public Vector3d normal;
    }
}
