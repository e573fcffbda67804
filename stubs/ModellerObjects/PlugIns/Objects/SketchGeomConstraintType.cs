// Stand-in for the modeller's object model: kinds of geometric sketch constraint.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public enum SketchGeomConstraintType
    {
        Coincident,
        Collinear,
        Cocentric,
        Coradial,
        Parallel,
        Perpendicular,
        Horizontal,
        Vertical,
        Tangent,
        Smooth,
        Symmetric,
        Equal,
        Midpoint,
        Polygon
    }
}
