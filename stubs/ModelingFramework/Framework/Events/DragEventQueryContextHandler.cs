// Stand-in for the modelling framework: a listener asked whether a drag may start.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void DragEventQueryContextHandler(DragEventQueryContext context);
}
