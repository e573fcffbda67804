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
    /// The text gadget of a node: it shows the node's name (the text given is used while the node
    /// has none, e.g. the drag text).
    /// </summary>
    public class Caption : BrowserNodeGadget
    {
        private Text mText;

        public Caption(BrowserNode bn, string text)
            : base(bn)
        {
            mText = new Text(GlobalStorageProvider.Instance, text);
            mText.FontSize = 15;
            mText.Typeface = "Segoe UI";
            mText.Color = Shapes.TextColor;
            mText.Alignment = Text.TextAlignment.Left;
            mText.VerticalAlignment = Text.VerticalTextAlignment.Top;
            AttachImages();
        }

        /// <summary>
        /// The caption's image is a blank of its text's size (the text is drawn over it); it gives the gadget its
        /// extents. The blank is made again only when the size changes (a node is laid out again on every scroll). It is
        /// attached when the caption is made too, as the other gadgets take theirs: a caption drawn before any layout (the
        /// drag text) has one, and a row's height counts its caption from the start.
        /// </summary>
        public override void AttachImages()
        {
            Size size;
            using (Font font = new Font(mText.Typeface, mText.FontSize, GraphicsUnit.Pixel))
                size = System.Windows.Forms.TextRenderer.MeasureText(string.IsNullOrEmpty(BrowserNode.Name) ? mText.Message : BrowserNode.Name, font);
            size = new Size(System.Math.Max(size.Width, 1), System.Math.Max(size.Height, 1));
            SetImages(null, mImageForDefaultState != null && mImageForDefaultState.Size == size ? mImageForDefaultState : new Bitmap(size.Width, size.Height));
        }

        public Text CaptionText
        {
            get { return mText; }
        }

        public override DisplayList GetDrawDisplayList()
        {
            DisplayList dl = base.GetDrawDisplayList();
            string name = BrowserNode.Name;
            if (!string.IsNullOrEmpty(name))
            {
                mText.Message = name;
            }
            mText.Position = new Autodesk.Catalyst.Components.Core.Math.Point3d(Extents.Left, Extents.Top, 0);
            DisplayListItem dli = new DisplayListItem(mText);
            dli.Attributes = Browser.DisplayAttributes;
            dl.Add(dli);
            return dl;
        }

        protected override void Dispose(bool disposing)
        {
            if (mText != null)
            {
                mText.Dispose();
                mText = null;
            }
            base.Dispose(disposing);
        }
    }
}
