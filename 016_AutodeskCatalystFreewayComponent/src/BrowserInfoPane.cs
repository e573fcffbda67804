/*
 * Draws an information pane beside one browser node, listing the key and value pairs that node's
 * model object returns from Info(). AttachToNode must be called before GetDrawDisplayList, because
 * drawing reads the target node's model object, bounding box and selection state straight away.
 * Each draw builds three fresh display lists: a knockout rectangle, the arrow and background
 * frame, and the text lines. These are joined into one list for the caller. The info dictionary is
 * cached across draws until InvalidateInfo clears it. The pane reports no mouse hits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Core;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;

using Autodesk.Catalyst.Freeway.Components.FreewayInterfaces;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;

using Autodesk.Catalyst.Freeway.Components.Browser.PlugIn;


namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class BrowserInfoPane : BrowserGadget
    {
        /// <summary>
        /// These three lists are replaced by new ones on every draw, so between calls they hold
        /// only the most recent knockout, background and text geometry.
        /// </summary>
        DisplayList mTextDL;
        DisplayList mPaneDL;
        DisplayList mKoDL;
        BrowserNode mTargetNode;
        /// <summary>
        /// Cached result of the model's Info(); null means it has not been fetched yet or was
        /// cleared by InvalidateInfo.
        /// </summary>
        Dictionary<string, string> mInfo;

        /// <summary>
        /// Pixel margins used on both sides of the text, so the pane is 12 pixels wider and 4
        /// pixels taller than its content.
        /// </summary>
        static int horizontalpadding = 6;
        static int verticalpadding = 2;

        /// <summary>
        /// The three lists made here are overwritten by the first draw; the target stays null until
        /// AttachToNode is called.
        /// </summary>
        public BrowserInfoPane(BrowserTree b)
            : base(b)
        {
            SetImages(null, null);
            mPaneDL = new DisplayList(Browser.Document.ActiveModelSheet.Scene);
            mTextDL = new DisplayList(Browser.Document.ActiveModelSheet.Scene);
            mKoDL = new DisplayList(Browser.Document.ActiveModelSheet.Scene);
            mTargetNode = null;
        }

        //To use when the product description has been updated, and need for it to update
        public void InvalidateInfo()
        {
            mInfo = null;
            // Clearing the cache before invalidating makes the redraw call Info() again instead of
            // reusing stale lines.
            Invalidate();
        }

        //propertiesPanes need to know on which node they are highlighted - will be necessary to the future info pane that will be turned on by default
        public void AttachToNode(BrowserNode bn)
        {
            mTargetNode = bn;
        }

        public override bool GadgetHitTest(Point p)
        {
            // Always false, so the pane never claims a mouse hit at any point.
            return false;
        }

        //Get Info pane Drawing
        public override DisplayList GetDrawDisplayList()
        {

            DisplayList dl = new DisplayList(Browser.Document.ActiveModelSheet.Scene);
            mPaneDL = new DisplayList(Browser.Document.ActiveModelSheet.Scene);
            mTextDL = new DisplayList(Browser.Document.ActiveModelSheet.Scene);
            mKoDL = new DisplayList(Browser.Document.ActiveModelSheet.Scene);

            // If the node's object is not a browser object there is nothing to show, and an empty
            // list is returned.
            IFreewayBrowserObject model = mTargetNode.ModelObject.Object as IFreewayBrowserObject;

            if (model == null)
            {
                return dl;
            }

            if (mInfo == null)
            {
                // Info is fetched only when the cache is empty; if Info() returns null, the pane
                // draws nothing and only the empty sub-lists are returned.
                mInfo = model.Info();
            }

            if (mInfo != null)
            {
                string value;
                int verticalOffset = 0;

                Text probeText = new Text(GlobalStorageProvider.Instance, "probe");
                probeText.FontSize = 15;
                probeText.Typeface = "Segoe UI";
                probeText.Color = Shapes.TextColor;
                probeText.Alignment = Text.TextAlignment.Left;
                probeText.VerticalAlignment = Text.VerticalTextAlignment.Bottom;
                probeText.Bold = false;

                ModelWindow w = Browser.BrowserWindow as ModelWindow;

                // Pane height comes from a sample line's height times the number of entries: with
                // 3 entries of 20 pixels, this gives 60.
                int totalVerticalSpace = mInfo.Count * w.Renderer.ComputeSize(probeText).Size.Height;

                // Half the text height plus padding, so the pane can be centred on the node row:
                // with 60 pixels, this gives 32. The pane then spans the row centre minus 32 to
                // plus 32, which matches its 64-pixel height.
                int hHeight = totalVerticalSpace / 2 + verticalpadding;

                int textWidth = 0;

                Rectangle backgroundFullNodeBox = mTargetNode.BackgroundBox;
                // Half the node's row height sets the horizontal gap between the node and the
                // pane, and also caps the arrow size.
                int arrowWidth = backgroundFullNodeBox.Height / 2;

                Rectangle objectStencilBoundingBox = mTargetNode.BoundingBox;
                //Gives the upper length of the Arrow
                Point p = new Point(objectStencilBoundingBox.Right + arrowWidth, mTargetNode.BackgroundBox.Top + mTargetNode.BackgroundBox.Height / 2 - hHeight);

                // The pane's origin is the arrow gap to the right of the node's bounding box, with
                // its top raised by hHeight from the row's vertical centre.
                SetPosition(p);

                // for each of these we create a little text and we add it to the pane
                foreach (String key in mInfo.Keys)
                {
                    // Each key is read back through its own lookup, so the value always matches
                    // the key being printed.
                    mInfo.TryGetValue(key, out value);

                    Text t = new Text(GlobalStorageProvider.Instance, key + " : " + value);

                    t.FontSize = 15;
                    t.Typeface = "Segoe UI";
                    //Selected nodes text are cyan - it's the Environment one.
                    if (mTargetNode.HasObjectSelected)
                    {
                        t.Color = Shapes.HighlightedTextColor;
                    }
                    else
                    {
                        t.Color = Shapes.TextColor;
                    }

                    t.Alignment = Text.TextAlignment.Left;
                    t.VerticalAlignment = Text.VerticalTextAlignment.Bottom;
                    t.Bold = false;

                    System.Drawing.Rectangle contentBounds = w.Renderer.ComputeSize(t); 
                    Size size = contentBounds.Size;

                    // Each line sits below the earlier ones by the total height already used, plus
                    // the top padding.
                    t.Position = new Point3d(p.X + horizontalpadding, p.Y + verticalpadding + verticalOffset, 0);
                    verticalOffset += size.Height;

                    // The pane is as wide as the widest line, so long values widen the whole pane
                    // instead of being clipped.
                    textWidth = Math.Max(textWidth, size.Width);

                    DisplayListItem di = new DisplayListItem(t);
                    di.Attributes = this.Browser.DisplayAttributes;
                    mTextDL.Add(di);
                }

                // The extents set here are reused as the rectangle for both the frame and the
                // knockout.
                this.Extents = new Rectangle(p, new Size(textWidth + (horizontalpadding * 2), totalVerticalSpace + (verticalpadding * 2)));

                //Panel Arrow Color depending on selection
                Color c = Color.Empty;
                if (mTargetNode.HasObjectSelected)
                {
                    // Opacity passes through a square root before tinting, so fading is softer: an
                    // opacity of 0.25 gives a factor of 0.5.
                    c = Shapes.TransparentColor(Shapes.SelectedBackgroundColor, (float)(Math.Sqrt((double)Browser.Opacity)));
                }
                else
                {
                    c = Shapes.TransparentColor(Shapes.PreSelectedBackgroundColor, (float)(Math.Sqrt((double)Browser.Opacity)));
                }

                // The arrow is no taller than the text block; when Info() returns an empty
                // dictionary, the arrow size becomes 0.
                int arrowHeight = Math.Min(arrowWidth, totalVerticalSpace);

                Rectangle topObjectBoundingBox = mTargetNode.BoundingBox;
                // The arrow is anchored arrowHeight to the right of the node at the row's vertical
                // centre, pointing back toward the node.
                Triangles arrow = Shapes.LeftArrow(new Point2d(topObjectBoundingBox.Right + arrowHeight,
                   mTargetNode.BackgroundBox.Top + mTargetNode.BackgroundBox.Height / 2), arrowHeight, c);
                DisplayListItem i = new DisplayListItem(arrow);
                i.Attributes = this.Browser.DisplayAttributes;
                mPaneDL.Add(i);

                Triangles t1 = Shapes.NodeFrameBox(this.Extents, c, c, c);
                DisplayListItem i1 = new DisplayListItem(t1);
                i1.Attributes = this.Browser.DisplayAttributes;

                mPaneDL.Add(i1);
                //for the KO
                mKoDL.Add(Shapes.KnockOutRect(this.Extents));
            }

            // The knockout list is appended first and the text last, so the text follows the
            // background in the combined list.
            dl.Add(mKoDL);
            dl.Add(mPaneDL);
            dl.Add(mTextDL);
            return dl;

        }

    }
}
