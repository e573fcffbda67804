// Stand-in for the modeller's object model: base of every sketch point and curve.
namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public abstract class SketchGeometry
    {
    }
}
