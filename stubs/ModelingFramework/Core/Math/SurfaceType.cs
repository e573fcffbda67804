// Stand-in for the modelling framework's math library: the kinds of surface (their stored numbers).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public enum SurfaceType
    {
        Null,
        Plane,
        Cylinder,
        Cone,
    }
}
