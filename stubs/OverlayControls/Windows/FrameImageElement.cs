// Stand-in for the framework's overlay controls: a part of a frame window that is a control of the
// window, drawn from an image (the highlight image while it is the window's active item).
using System.Drawing;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public abstract class FrameImageElement : Control
    {
        protected FrameImageElement(Frame frame)
            : base(frame.HeadsUpDisplay)
        {
            Frame = frame;
            Initialize();
        }

        public Frame Frame { get; private set; }

        public Bitmap ImageForHighlight { get; private set; }

        public Bitmap ImageDefault { get; private set; }

        public virtual void Initialize()
        {
        }

        /// <summary>Draws what the element hides of the scene under it.</summary>
        public virtual void DrawKnockOut(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplayDrawContext context)
        {
        }

        /// <summary>Places the element before the frame is first shown.</summary>
        public virtual void PerformInitialLayout()
        {
        }

        /// <summary>Places the element on the frame.</summary>
        public virtual void PerformLayout()
        {
        }

        /// <summary>Makes room for content of the requested size and padding; gives the content's corner.</summary>
        public virtual Point Accomodate(Size requestedSize, int requestedPadding)
        {
            Extents = new Rectangle(Extents.Location, new Size(requestedSize.Width + 2 * requestedPadding, requestedSize.Height + 2 * requestedPadding));
            return new Point(Extents.X + requestedPadding, Extents.Y + requestedPadding);
        }

        public void SetImages(Bitmap imageForHighlight, Bitmap imageDefault)
        {
            ImageForHighlight = imageForHighlight;
            ImageDefault = imageDefault;
        }
    }
}
