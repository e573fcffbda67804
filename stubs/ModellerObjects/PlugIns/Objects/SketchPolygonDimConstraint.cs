// Stand-in for the modeller's object model: a dimension of a sketch polygon.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchPolygonDimConstraint
    {
    }
}
