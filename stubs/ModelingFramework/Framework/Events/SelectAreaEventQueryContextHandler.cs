// Stand-in for the modelling framework: a listener asked whether an area selection may start.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void SelectAreaEventQueryContextHandler(SelectAreaEventQueryContext context);
}
