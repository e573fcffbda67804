// Stand-in for the framework's overlay controls: a listener told about a marking menu (sender: the menu).
namespace Autodesk.Catalyst.Components.OverlayControls.Events
{
    public delegate void MarkingMenuEventHandler(object sender);
}
