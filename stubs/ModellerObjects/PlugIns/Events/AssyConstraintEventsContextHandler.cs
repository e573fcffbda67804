// Stand-in for the modeller's assembly-constraint events: a listener.
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public delegate void AssyConstraintEventsContextHandler(AssyConstraintEventsContext context);
}
