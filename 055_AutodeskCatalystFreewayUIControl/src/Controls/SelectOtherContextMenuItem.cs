/*
 * Defines the menu item types used by the select-other menus. SelectOtherMenuItem holds a pathed
 * object and resets ShowableBounds whenever bounds are set. SelectOtherListMenuItem adds a text
 * label and uses UpdateImage to compose the default and highlight bitmaps from background images,
 * the current icon in ImageDefault and the measured text. SelectOtherContextMenuItem is a separate
 * context-menu item that only keeps a pathed object and an index.
 */
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core.Utility;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.OverlayControls.Menus;
using Autodesk.Catalyst.Freeway.Components.Browser;
using System;
using System.Drawing;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    public class SelectOtherMenuItem : StripMenuItem
    {
        private PathedObject mPathedObject;
        /// <summary>
        /// Kept apart from the bounds themselves, so ShowableBounds can be read or overwritten
        /// independently until the next SetBounds.
        /// </summary>
        protected Rectangle mShowableBounds;

        public SelectOtherMenuItem(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay headsUpDisplay, PathedObject pathedObject, int itemIndex)
            : base(headsUpDisplay, itemIndex)
        {
            mPathedObject = pathedObject;
        }
        public PathedObject PathedObject
        {
            get { return mPathedObject; }
        }

        public override Rectangle ShowableBounds
        {
            get { return mShowableBounds; }
            set { mShowableBounds = value; }
        }

        /// <summary>
        /// Each bounds change also resets ShowableBounds to the same rectangle, discarding any
        /// earlier override.
        /// </summary>
        protected override void SetBounds(Rectangle bounds)
        {
            base.SetBounds(bounds);
            ShowableBounds = bounds;
        }
    }

    public class SelectOtherListMenuItem : SelectOtherMenuItem
    {
        protected Text mText;
        private System.Drawing.Font mFont;
        private System.Drawing.Brush mBrush;
        public SelectOtherListMenuItem(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay headsUpDisplay, PathedObject pathedObject, int itemIndex, string text)
            : base(headsUpDisplay, pathedObject, itemIndex)
        {
            // mText holds the label's properties, while mFont and mBrush, built from its typeface
            // and color, are what measuring and drawing actually use.
            mText = new Text(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance);

            mText.Message = text;
            mText.FontSize = 12;
            mText.Bold = false;
            mText.Typeface = "Segoe UI";
            mText.Color = System.Drawing.Color.White;
            mText.Alignment = Text.TextAlignment.Left;
            mText.VerticalAlignment = Text.VerticalTextAlignment.Center;


            // Both GetTextSize and UpdateImage use this 9-point font rather than the 12 set on
            // mText, so the measured size matches the drawn text.
            mFont = Autodesk.Catalyst.Components.Core.Utility.FontUtility.CreateFont(mText.Typeface, 9.0f, System.Drawing.FontStyle.Regular);
            mBrush = new System.Drawing.SolidBrush(mText.Color);

        }

        public Text Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Size of the current default image, or 0x0 when there is none.
        /// </summary>
        public System.Drawing.Size ItemSize
        {
            get
            {
                if (ImageDefault != null)
                {
                    return ImageDefault.Size;
                }
                return new Size();
            }
        }

        protected override void SetBounds(Rectangle bounds)
        {
            base.SetBounds(bounds);
        }

        /// <summary>
        /// Measures through the Graphics of a throwaway 1x1 bitmap and truncates the result, so a
        /// measured 57.8 x 16.4 becomes 57 x 16. It returns 0x0 when there is no text.
        /// </summary>
        public Size GetTextSize()
        {
            Size s = new Size();

            if (mText != null && mText.Message != null)
            {
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(new Bitmap(1, 1));

                System.Drawing.SizeF size = g.MeasureString(mText.Message, mFont);
                s = new Size((int)size.Width, (int)size.Height);
                g.Dispose();
            }

            return s;
        }

        /// <summary>
        /// Does nothing unless ImageDefault is set. ImageDefault is read as the icon and then
        /// overwritten by the composed image.
        /// </summary>
        public void UpdateImage(System.Drawing.Bitmap defaultImage, System.Drawing.Bitmap highlightImage, int padding, int textWidth)
        {
            if (ImageDefault != null)
            {
                Size textSize = GetTextSize();
                // Width is padding, icon, two paddings, text width and padding. For example,
                // padding 4, icon 16 and textWidth 60 give 4+16+8+60+4 = 92, at the background's
                // height.
                Size defaultSize = new System.Drawing.Size(padding + ImageDefault.Width + padding + padding + textWidth + padding, defaultImage.Height);
                System.Drawing.Bitmap d = new System.Drawing.Bitmap(Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetBitmap(defaultImage, defaultSize, Autodesk.Catalyst.Components.Framework.Objects.Margins.All));
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(d);

                // Text starts after the icon and two paddings (16+8 = 24 in the example) and is
                // centred vertically: a height of 24 with text 16 high gives y = 4.
                System.Drawing.Point textPoint = new Point(ImageDefault.Width + padding + padding, (defaultSize.Height - textSize.Height) / 2);

                g.DrawImage(defaultImage, new System.Drawing.Rectangle(new Point(), defaultSize));
                // The icon sits one padding from the left edge and is centred vertically.
                g.DrawImage(ImageDefault, new System.Drawing.Rectangle(new System.Drawing.Point(padding, (defaultSize.Height - ImageDefault.Height) / 2), ImageDefault.Size));
                g.DrawString(mText.Message, mFont, mBrush, textPoint);


                // The highlight strip spans the text width plus two paddings and is drawn from x =
                // 4+16+4 = 24, so in the example it runs from 24 to the right edge at 92.
                System.Drawing.Size hSize = new System.Drawing.Size(textWidth + padding + padding, defaultImage.Height);
                System.Drawing.Bitmap h = new System.Drawing.Bitmap(Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetBitmap(highlightImage, hSize, Autodesk.Catalyst.Components.Framework.Objects.Margins.All));

                // The highlight image starts from a fresh default background, and the strip, icon
                // and text are then drawn over it, so the icon and text sit in the same place in
                // both states.
                System.Drawing.Bitmap highlight = new System.Drawing.Bitmap(Autodesk.Catalyst.Components.Interfaces.Core.Singletons.ImageCacheManager.GetBitmap(defaultImage, defaultSize, Autodesk.Catalyst.Components.Framework.Objects.Margins.All));
                System.Drawing.Bitmap left = new System.Drawing.Bitmap(highlight);
                System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(left);

                g2.DrawImage(highlight, new System.Drawing.Rectangle(new Point(), defaultSize));
                g2.DrawImage(h, new System.Drawing.Rectangle(new System.Drawing.Point(padding + ImageDefault.Width + padding, 0), hSize));
                g2.DrawImage(ImageDefault, new System.Drawing.Rectangle(new System.Drawing.Point(padding, (defaultSize.Height - ImageDefault.Height) / 2), ImageDefault.Size));
                g2.DrawString(mText.Message, mFont, new System.Drawing.SolidBrush(mText.Color), textPoint);


                ImageDefault = d;
                ImageForHighlight = left;
            }
        }
    }

    public class SelectOtherContextMenuItem : ContextMenuItem
    {
        private int mIndex;
        private PathedObject mPathedObject;
        /// <summary>
        /// The index is only stored and returned here.
        /// </summary>
        public SelectOtherContextMenuItem(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplay headsUpDisplay, PathedObject pathedObject, int itemIndex)
            : base(headsUpDisplay)
        {
            mPathedObject = pathedObject;
            mIndex = itemIndex;
        }
        public PathedObject PathedObject
        {
            get { return mPathedObject; }
        }

        public int ItemIndex
        {
            get { return mIndex; }
        }

    }

}
