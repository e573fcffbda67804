// Stand-in for the modelling framework: a listener asked whether a selection may be made.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void SelectionEventQueryContextHandler(SelectionEventQueryContext context);
}
