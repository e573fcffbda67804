// Stand-in for the framework's overlay controls: the background of a frame window, its outline drawn
// from the frame's border image.
namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public class FrameBackgroundOutline : FrameImageElement
    {
        public FrameBackgroundOutline(Frame frame)
            : base(frame)
        {
            UseDefaultWidth = true;
        }

        /// <summary>Whether the background is at least the frame's default width.</summary>
        public bool UseDefaultWidth { get; set; }

        /// <summary>The room kept between the background's edge and the window's content.</summary>
        public Autodesk.Catalyst.Components.Framework.Objects.Margins Margins { get; set; }
    }
}
