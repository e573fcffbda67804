// Stand-in for the modelling framework: a listener told that a key went down or up.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public delegate void KeyboardEventContextHandler(KeyboardEventContext context);
}
