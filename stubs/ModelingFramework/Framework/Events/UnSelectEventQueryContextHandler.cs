// Stand-in for the modelling framework: an unselect-query listener.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void UnSelectEventQueryContextHandler(UnSelectEventQueryContext context);
}
