using System.Drawing;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    /// <summary>
    /// Bottom edge of the browser, placed under the last visible row.
    /// </summary>
    public class BrowserBottomFrame : BrowserGadget
    {
        public BrowserBottomFrame(BrowserTree b)
            : base(b)
        {
            this.Browser.FrameGadgets.Add(this);
            SetImages(null, null);
            Extents = new Rectangle(0, 0, BrowserTree.msBottomFrameWidth, BrowserTree.msBottomFrameHeight);
            mbHidden = false;
        }

        /// <summary>
        /// The frame never takes hits.
        /// </summary>
        public override bool GadgetHitTest(Point p)
        {
            return false;
        }

        public override DisplayList GetDrawDisplayList()
        {
            DisplayList dList = new DisplayList(this.Browser.Document.ActiveModelSheet.Scene);
            Color fillColor = Shapes.TransparentColor(Shapes.NodeBackgroundColor, (float)System.Math.Sqrt(this.Browser.Opacity));
            Color backColor = Shapes.TransparentColor(Shapes.NodeOutlineColor, (float)System.Math.Sqrt(this.Browser.Opacity));
            Color fadeColor = Shapes.TransparentColor(Shapes.NodeOutlineFadingColor, (float)System.Math.Sqrt(this.Browser.Opacity));
            DisplayListItem drawable = new DisplayListItem(Shapes.NodeFrameBox(this.Extents, fillColor, backColor, fadeColor));
            drawable.Attributes = this.Browser.DisplayAttributes;
            dList.Add(drawable);
            return dList;
        }
    }
}
