// Stand-in for the framework's overlay controls: which corner of the given rectangle a menu window opens at.
namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public enum MenuWindowLocationAnchor
    {
        NorthWest,
        BottomLeft
    }
}
