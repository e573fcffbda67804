// Stand-in for the framework's overlay controls: the banner (title bar) of a frame window, drawn from
// its images across the top of the frame.
using System.Drawing;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public class FrameBanner : FrameImageElement
    {
        public FrameBanner(Frame frame)
            : base(frame)
        {
        }
    }
}
