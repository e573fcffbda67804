// Stand-in for the modelling framework: a listener of an application event.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void ApplicationEventContextHandler(ApplicationEventContext context);
}
