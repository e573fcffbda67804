/*
 * Lays out a horizontal row of caption elements inside a button rectangle and gathers their
 * display list items for drawing. GetSize sums element widths and takes the tallest height,
 * caching the result until Add or Clear changes the list. SetLocation stores the bounds and marks
 * layout as pending. The next GetDisplayListItems call places each element once, aligning the row
 * horizontally and centring each element vertically, before asking each element for its item.
 */
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    internal class ButtonCaption
    {
        public enum HorizentalAlignment
        {
            Left,
            Right,
            Center,
        };

        private List<CaptionElement> mElements = new List<CaptionElement>();

        private Size? mSize;

        private HorizentalAlignment mHorizentalAlignment = HorizentalAlignment.Center;

        private Rectangle mBounds;

        /// <summary>
        /// Set by SetLocation and cleared at the end of PerformLayout, so elements are only
        /// repositioned once for each new set of bounds.
        /// </summary>
        private bool mPeformLayout = false;

        public ButtonCaption()
        {
        }

        public void Add(CaptionElement e)
        {
            mElements.Add(e);
            mSize = null;
        }

        public void Clear()
        {
            mElements.Clear();
            mSize = null;
        }

        public Size GetSizeWithMargins()
        {
            Size s = GetSize();
            foreach (CaptionElement e in mElements)
            {
                // Each element's height is padded by its top and bottom margins before taking the
                // maximum. The width grows by each element's left and right margins: two elements
                // 20 and 30 wide, each with left and right margins of 3, give 50 + 12 = 62.
                s.Height = System.Math.Max(s.Height, e.GetSize().Height + e.Margins.Bottom + e.Margins.Top);
                s.Width += e.Margins.Left;
                s.Width += e.Margins.Right;
            }
            return s;
        }

        public Size GetSize()
        {
            if (!mSize.HasValue)
            {
                Size s = Size.Empty;
                foreach (CaptionElement e in mElements)
                {
                    s.Width += (e.GetSize().Width);
                    s.Height = System.Math.Max(s.Height, e.GetSize().Height);
                }
                mSize = s;
            }

            return mSize.Value;
        }

        public void SetLocation(Rectangle b)
        {
            mBounds = b;
            mPeformLayout = true;
        }

        private void PerformLayout()
        {
            if (!mPeformLayout)
            {
                return;
            }

            Point p = Point.Empty;

            Size s = GetSizeWithMargins();
            Size captionSize = GetSize();

            switch (mHorizentalAlignment)
            {
                case HorizentalAlignment.Left:
                    p.X = mBounds.Location.X;
                    break;
                case HorizentalAlignment.Right:
                    p.X = (mBounds.Location.X + (mBounds.Size.Width - s.Width));
                    break;
                case HorizentalAlignment.Center:
                    // For bounds at X=10 with width 100 and a margined row width of 62, Center
                    // gives 10 + 38/2 = 29 and Right gives 10 + 38 = 48.
                    p.X = (mBounds.Location.X + ((mBounds.Size.Width - s.Width) / 2));
                    break;
            }

            foreach (CaptionElement e in mElements)
            {
                // p is a running left edge. Each element is shifted by its left margin, placed,
                // then advanced past its width and right margin.
                p.Offset(e.Margins.Left, 0);
                p.Y = (mBounds.Location.Y + ((mBounds.Size.Height - e.GetSize().Height) / 2));

                e.SetLocation(p);
                p.Offset(e.GetSize().Width + e.Margins.Right, 0);
            }

            mPeformLayout = false;
        }

        public List<DisplayListItem> GetDisplayListItems()
        {
            var r = new List<DisplayListItem>();
            // Layout runs before items are requested, because placing an element drops its cached
            // item; elements that return null are skipped.
            PerformLayout();
            foreach (CaptionElement e in mElements)
            {
                var dli = e.GetDisplayListItem();
                if (dli != null)
                {
                    r.Add(dli);
                }
            }

            return r;
        }
    }
}
