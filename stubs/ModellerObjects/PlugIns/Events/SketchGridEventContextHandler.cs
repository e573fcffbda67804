// Stand-in for the modeller's sketch-grid events: a listener.
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public delegate void SketchGridEventContextHandler(SketchGridEventContext context);
}
