/*
 * Shows one line of white, left- and top-aligned text as an overlay control on a heads-up display.
 * Setting Text builds a new Text object with fixed styling, measures it through the window's
 * renderer when there is one, and resizes Extents to that size while keeping its location.
 * GetDrawDisplayList then places the stored Text inside Extents, centred vertically, and wraps it
 * in one display-list item with fixed overlay attributes.
 */
using System.Drawing;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Attributes;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    public class SimpleText : Control
    {
        /// <summary>
        /// Replaced by a new object on every Text assignment and null until the first one; while it
        /// is null, drawing returns an empty display list.
        /// </summary>
        protected Text mText;

        public SimpleText(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        public virtual string Text
        {
            get
            {
                return mText.Message;
            }
            set
            {
                string newString = value;

                // Null or empty input becomes a single space, so the Text object always has at
                // least one character; the getter then returns " " rather than the value that was
                // assigned.
                if (string.IsNullOrEmpty(newString))
                {
                    newString = " ";
                }

                mText = new Text(GlobalStorageProvider.Instance, newString);
                mText.FontSize = 15;
                mText.Bold = false;
                mText.Typeface = "Segoe UI";
                mText.Color = Color.White;
                mText.Alignment = Catalyst.Components.Display.Geometry.Text.TextAlignment.Left;
                mText.VerticalAlignment = Catalyst.Components.Display.Geometry.Text.VerticalTextAlignment.Top;

                // The size is reset to zero first, so when the window is not a ModelWindow or has
                // no renderer, Extents shrinks to zero width and height at its current location.
                mTextSize.Height = 0;
                mTextSize.Width = 0;
                var window = HeadsUpDisplay.Window as ModelWindow;
                if (window != null && window.Renderer != null)
                {
                    mTextSize = window.Renderer.ComputeSize(mText).Size;
                }
                Extents = new System.Drawing.Rectangle(Extents.Location, mTextSize);

                Invalidate();
            }
        }

        public override bool IsSelectable
        {
            get { return false; }
        }

        // Get, set maring accessors on the simple text element, taken from the Math/Margins class
        private Margins mPadding = new Margins(0, 0, 0, 0);
        public Margins Padding
        {
            get
            {
                return mPadding;
            }

            set
            {
                mPadding = value;
            }
        }

        public override void OnClick(Catalyst.Components.Core.Utility.PathedObject pathToObject)
        {
        }

        public override System.Windows.Forms.Cursor Cursor
        {
            get { return System.Windows.Forms.Cursors.Hand; }
        }

        public bool mbIsNumber = false;
        public bool mbIsClickable = false;
        protected System.Drawing.Size mTextSize = System.Drawing.Size.Empty;

        public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext drawContext)
        {
            DisplayList retVal = null;

            // A null draw context yields null; otherwise a list is always returned.
            if (drawContext != null)
            {
                retVal = new DisplayList(drawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);
                // The control is pushed as the hit-test item before any geometry is added, and
                // popped afterwards whether or not text was added.
                drawContext.PushHitTestItem(this);

                if (mText != null)
                {
                    Rectangle extents = Extents;
                    // Integer division centres the text vertically: with Extents.Y = 100, Height =
                    // 40 and a measured text height of 20, the top of the text sits at 100 + 20 -
                    // 10 = 110.
                    var pos = new System.Drawing.Point(extents.X, extents.Y + extents.Height / 2 - mTextSize.Height / 2);
                    mText.Position = new Point3d((double)pos.X, (double)pos.Y, 0.0);
                    mText.Color = Color.White;

                    // Depth layer 255, no clipping, full opacity and long-term longevity are
                    // rebuilt on every draw rather than kept between calls.
                    Attributes attr = null;
                    {
                        var mat = new AppearanceAttribute(StdMaterial.Default);
                        attr = new Attributes();
                        var DepthLayerAttribute = new DepthLayerAttribute(255);
                        var vpAttr = new ViewPlacementAttribute();
                        var ClipabilityAttribute = new ClipabilityAttribute(false);
                        var OpacityAttribute = new OpacityAttribute(1);
                        attr.Add(vpAttr);
                        attr.Add(DepthLayerAttribute);
                        attr.Add(mat);
                        attr.Add(ClipabilityAttribute);
                        attr.Add(OpacityAttribute);
                        attr.Add(new LongevityAttribute(LongevityAttribute.Durations.LongTerm));
                    }

                    var item = new Autodesk.Catalyst.Components.Display.Renderer.DisplayListItem(mText);
                    item.Attributes = attr;
                    retVal.Add(item);
                }

                drawContext.PopHitTestItem();
            }

            return retVal;
        }
    }
}
