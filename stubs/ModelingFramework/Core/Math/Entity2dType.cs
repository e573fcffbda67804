// Stand-in for the modelling framework's math library: the kinds of 2-D entity.
namespace Autodesk.Catalyst.Components.Core.Math
{
    public enum Entity2dType
    {
        LineSeg2d,
        CircArc2d,
        EllipArc2d,
        Null,
        Line,
        LineSegment = LineSeg2d,
        CircularArc = CircArc2d,
        EllipticalArc = EllipArc2d,
    }
}
