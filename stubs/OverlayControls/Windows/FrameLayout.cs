// Stand-in for the framework's overlay controls: how a window's frame lays out its banner and body.
namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public enum FrameLayout
    {
        Default,
        None,
        Centered
    }
}
