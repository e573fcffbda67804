// Stand-in for the framework's overlay controls: how a window's frame lays out its banner and body.
namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public enum FrameLayout
    {
        Default,
        None,
        Centered,
        // where a frame window's banner sits on its frame
        HeaderTopLeft,
        HeaderTopRight,
        HeaderBottomLeft,
        HeaderBottomRight
    }
}
