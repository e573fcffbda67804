// Stand-in for the framework's overlay controls: the background of a context menu's frame.
using Autodesk.Catalyst.Components.OverlayControls.Windows;

namespace Autodesk.Catalyst.Components.OverlayControls.Containers
{
    public class FrameBackgroundContextMenu : FrameElement
    {
        public FrameBackgroundContextMenu(Frame frame)
            : base(frame)
        {
            UseDefaultWidth = true;
        }

        /// <summary>Whether the background is at least the frame's default width.</summary>
        public bool UseDefaultWidth { get; set; }
    }
}
