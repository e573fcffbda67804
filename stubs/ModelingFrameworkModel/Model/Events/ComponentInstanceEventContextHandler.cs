// Stand-in for the model layer's events: a component-instance listener.
namespace Autodesk.Catalyst.Components.Model.Events
{
    public delegate void ComponentInstanceEventContextHandler(ComponentInstanceEventContext context);
}
