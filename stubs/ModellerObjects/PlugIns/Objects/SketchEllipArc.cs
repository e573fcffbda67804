// Stand-in for the modeller's object model: a sketch ellipse or elliptical arc.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchEllipArc : SketchCurve
    {
    }
}
