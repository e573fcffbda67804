// Stand-in for the framework's overlay controls: a listener asked to fill a marking menu's overflow list (sender: the menu).
namespace Autodesk.Catalyst.Components.OverlayControls.Events
{
    public delegate void MarkingMenuUpdateOverflowEventHandler(object sender);
}
