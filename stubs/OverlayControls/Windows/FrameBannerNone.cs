// Stand-in for the framework's overlay controls: a frame with no banner (title bar).
namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public class FrameBannerNone : FrameElement
    {
        public FrameBannerNone(Frame frame)
            : base(frame)
        {
        }

        /// <summary>Taken as a frame window's banner, it is a banner of no size.</summary>
        public static implicit operator FrameBanner(FrameBannerNone banner)
        {
            return banner == null ? null : new FrameBanner(banner.Frame);
        }
    }
}
