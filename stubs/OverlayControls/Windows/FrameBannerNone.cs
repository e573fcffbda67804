// Stand-in for the framework's overlay controls: a frame with no banner (title bar).
namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public class FrameBannerNone : FrameElement
    {
        public FrameBannerNone(Frame frame)
            : base(frame)
        {
        }
    }
}
