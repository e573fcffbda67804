// Stand-in for the framework's overlay controls: a listener told that a marking-menu item was chosen (sender: the item).
namespace Autodesk.Catalyst.Components.OverlayControls.Events
{
    public delegate void MarkingMenuItemSelectEventHandler(object sender);
}
