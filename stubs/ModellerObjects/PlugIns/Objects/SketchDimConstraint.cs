// Stand-in for the modeller's object model: a dimension on one or two sketch geometries.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchDimConstraint
    {
        public enum DimType
        {
            Angular,
            Angle,
            Radius,
            Distance,
            Distance8,
            Distance16,
            Perpendicular,
            ANGLE,
            ELLIPSE_MAJOR_AXIS,
            ELLIPSE_MINOR_AXIS,
            LINE_LINE_DIST,
            MIN_DIST,
            POINT_LINE_DIST,
            XY_RADIUS,
        }

        public SketchDimConstraint(Sketch sketch, DimType dimensionType, SketchGeometry geom1, SketchGeometry geom2, double value)
        {
            Sketch = sketch;
            DimensionType = dimensionType;
            Geom1 = geom1;
            Geom2 = geom2;
            Value = value;
        }

        public Sketch Sketch { get; private set; }

        public DimType DimensionType { get; private set; }

        public SketchGeometry Geom1 { get; set; }

        public SketchGeometry Geom2 { get; set; }

        public double Value { get; set; }
    }
}
