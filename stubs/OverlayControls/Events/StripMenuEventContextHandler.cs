// Stand-in for the framework's overlay controls: a listener told about a strip menu.
namespace Autodesk.Catalyst.Components.OverlayControls.Events
{
    public delegate void StripMenuEventContextHandler(StripMenuEventContext context);
}
