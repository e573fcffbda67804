// Stand-in for the modelling framework: a listener of mouse events.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void MouseEventContextHandler(MouseEventContext context);
}
