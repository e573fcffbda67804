// Stand-in for the framework's overlay controls: a part of a window's frame (banner, background).
namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public abstract class FrameElement
    {
        protected FrameElement(Frame frame)
        {
            Frame = frame;
        }

        public Frame Frame { get; private set; }
    }
}
