// Stand-in for the framework's overlay controls: the frame of a menu window (its banner and background).
namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public class Frame
    {
        public FrameLayout Layout { get; set; }

        /// <summary>The window the frame belongs to (null for a menu's frame).</summary>
        public Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay HeadsUpDisplay { get; set; }
    }
}
