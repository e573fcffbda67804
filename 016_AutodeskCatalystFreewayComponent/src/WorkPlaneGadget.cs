/*
 * Shows the work plane icon for a browser node and, when the gadget is positioned, centres that
 * icon vertically against the node's last gadget.
 */
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class WorkPlaneGadget : BrowserNodeGadget
    {
        public WorkPlaneGadget(BrowserNode bn) : base(bn)
        {
            SetImages(null, Statics.WorkPlane);
        }

        public override void SetPosition(System.Drawing.Point position)
        {
            int yDiff = 0;

            if (mImageForDefaultState != null)
            {
                // For a 20-pixel last gadget and a 16-pixel icon, the icon moves down 2 pixels;
                // without an image it stays at the given point.
                yDiff = (this.BrowserNode.Gadgets.Last.Value.Extents.Height - mImageForDefaultState.Size.Height) / 2;
            }

            System.Drawing.Point newPosition = new System.Drawing.Point(position.X, position.Y + yDiff);
            mExtents.Location = newPosition;
            Invalidate();
        }
    }
}
