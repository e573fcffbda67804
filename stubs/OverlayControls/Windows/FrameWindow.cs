// Stand-in for the framework's overlay controls: a heads-up display window drawn inside a frame (a
// banner above, a background around its body). The frame's parts draw before the window's own content.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public class FrameWindow : Window
    {
        private readonly Frame mFrame;

        public FrameWindow(Application application)
            : base(application)
        {
            mFrame = new Frame();
            mFrame.HeadsUpDisplay = this;
        }

        public Frame Frame
        {
            get { return mFrame; }
        }

        public FrameBanner Banner { get; set; }

        public FrameBackgroundOutline Background { get; set; }

        /// <summary>The frame's part at the point (banner, then background), or null.</summary>
        public HeadsUpDisplayItem HitTest(Point point)
        {
            if (Banner != null && Banner.ItemHitTest(point))
                return Banner;
            if (Background != null && Background.ItemHitTest(point))
                return Background;
            return null;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            if (Background != null)
                Background.Draw(context);
            if (Banner != null)
                Banner.Draw(context);
            base.Draw(context);
        }
    }
}
