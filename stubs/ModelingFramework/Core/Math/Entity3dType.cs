// Stand-in for the modelling framework's math library: the kinds of 3-D entity (their stored numbers).
namespace Autodesk.Catalyst.Components.Core.Math
{
    public enum Entity3dType
    {
        Null,
        Line,
        LineSegment3d,
        LineSegment3f,
        CircularArc3d,
        CircularArc3f,
        Ray3d,
        BoundedPlane,
        Cylinder3d,
        Cone3d,
        Plane3d,
        Torus,
        NurbsCurve3d,
        NurbsCurve3f,
        EllipticalArc3d,
        EllipticalArc3f,
        LinearEnt3d,
        Circle3d,
        Ellipse3d,
        SplineEnt3d,
        LineSeg3d = LineSegment3d,
        CircArc3d = CircularArc3d,
        EllipArc3d = EllipticalArc3d,
        NurbCurve3d = NurbsCurve3d,
    }
}
