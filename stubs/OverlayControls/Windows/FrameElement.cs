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

        /// <summary>The images the element is drawn with (normal, and while active).</summary>
        public System.Drawing.Bitmap NormalImage { get; private set; }

        public System.Drawing.Bitmap ActiveImage { get; private set; }

        /// <summary>Sets the element's look; called when the frame is laid out.</summary>
        public virtual void Initialize()
        {
        }

        protected void SetImages(System.Drawing.Bitmap normalImage, System.Drawing.Bitmap activeImage)
        {
            NormalImage = normalImage;
            ActiveImage = activeImage;
        }
    }
}
