// Stand-in for the modeller's events: a listener of the browser-object events.
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public delegate void ObjectEventContextHandler(FreewayObjectEventContext context);
}
