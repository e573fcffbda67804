// Stand-in for the modeller's object model: a sketch circle or circular arc.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class SketchCircArc : SketchCurve
    {
    }
}
