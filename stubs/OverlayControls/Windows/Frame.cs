// Stand-in for the framework's overlay controls: the frame of a menu window (its banner and background).
namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public class Frame
    {
        public FrameLayout Layout { get; set; }

        /// <summary>The window the frame belongs to (null for a menu's frame).</summary>
        public Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay HeadsUpDisplay { get; set; }

        /// <summary>The frame's place on the window.</summary>
        public System.Drawing.Rectangle Extents { get; set; }

        /// <summary>The banner and background of the frame window the frame belongs to.</summary>
        public FrameBanner Banner
        {
            get { FrameWindow window = HeadsUpDisplay as FrameWindow; return window == null ? null : window.Banner; }
        }

        public FrameBackgroundOutline Background
        {
            get { FrameWindow window = HeadsUpDisplay as FrameWindow; return window == null ? null : window.Background; }
        }
    }
}
