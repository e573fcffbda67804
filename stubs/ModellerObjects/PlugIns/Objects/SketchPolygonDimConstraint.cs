// Stand-in for the modeller's object model: a dimension of a sketch polygon.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchPolygonDimConstraint : SketchDimConstraint
    {
        public SketchPolygonDimConstraint(Sketch sketch, DimType dimensionType, SketchGeometry geom1, SketchGeometry geom2, double value)
            : base(sketch, dimensionType, geom1, geom2, value)
        {
        }
    }
}
