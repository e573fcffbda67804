// Stand-in for the modelling framework: a key-press listener.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void KeyboardPressEventContextHandler(KeyboardPressEventContext context);
}
