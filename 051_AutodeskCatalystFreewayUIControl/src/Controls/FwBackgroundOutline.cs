/*
 * Gives a frame an outline drawn from the shared frame-border image, which is used for both of the
 * two images the base outline takes. Initialize sets them without calling the base initialization,
 * and the constructor only passes the frame on.
 */
using Autodesk.Catalyst.Components.Display;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.OverlayControls.Windows;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;

using Autodesk.Catalyst.Freeway.UI.Controls.Common.Plugin;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    /// <summary>
    /// FwBackgroundOutline draws the frame border image as the outline of a frame.
    /// </summary>
    public class FwBackgroundOutline : FrameBackgroundOutline
    {
        public FwBackgroundOutline(Frame frame)
            :
            base(frame)
        {
        }

        public override void Initialize()
        {
            SetImages(Statics.FrameBorder, Statics.FrameBorder);
        }
    }
}
