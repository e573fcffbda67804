// Stand-in for the modelling framework: a window-event listener.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void WindowEventContextHandler(WindowEventContext context);
}
