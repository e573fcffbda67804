// Stand-in for the modeller's sketch events: a listener.
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public delegate void SketchEventContextHandler(SketchEventContext context);
}
