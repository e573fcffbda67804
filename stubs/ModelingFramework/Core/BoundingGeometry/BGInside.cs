// Stand-in for the modelling framework: where a bound lies against a frustum.
namespace Autodesk.Catalyst.Components.Core.BoundingGeometry
{
    public enum BGInside
    {
        Invalid = -1,
        Outside = 0,
        kOut = Outside,
        Intersecting = 1,
        Partial = Intersecting,
        kIntersect = Intersecting,
        Inside = 2,
        Full = Inside,
        kIn = Inside,
    }
}
