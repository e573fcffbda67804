// Stand-in for the modelling framework's user interface layer: a row of thumbnails over a window.
// The items from StartIdx to EndIdx are laid out left to right from Center, ThumbnailGap apart, and
// each item's own display is shown over the window with the strip.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.UI.Common.HUDs.DocSelector
{
    public class StripControl : HeadsUpDisplay
    {
        private readonly SelectorMenuItems mItems = new SelectorMenuItems();

        public StripControl(Application application, int showableItems, Size thumbnailSize)
            : base(application)
        {
            ShowableItems = showableItems;
            ThumbnailSize = thumbnailSize;
            ThumbnailGap = 4;
            EndIdx = -1;
        }

        public SelectorMenuItems Items
        {
            get { return mItems; }
        }

        public int ShowableItems { get; private set; }

        public Size ThumbnailSize { get; set; }

        public int ThumbnailGap { get; set; }

        public int StartIdx { get; set; }

        public int EndIdx { get; set; }

        /// <summary>The strip's top-left corner in the window.</summary>
        public virtual Point Center { get; set; }

        /// <summary>Adds an item to the strip's end; an entry without an item (null) has nothing to show.</summary>
        public void AddItem(SelectorMenuItem item)
        {
            if (item != null)
                mItems.Add(item);
        }

        protected virtual void Advise()
        {
        }

        protected virtual void UnAdvise()
        {
        }

        /// <summary>Hides the strip and lets go of its items.</summary>
        protected void Cleanup()
        {
            Hide();
            mItems.Clear();
        }

        /// <summary>Shows as many items as fit from the scrolled-to one (kept within the strip), then lays them out.</summary>
        protected override void Compose()
        {
            ShowFrom(StartIdx);
            RecalcPosition();
        }

        /// <summary>Makes the shown range as many items as fit from the given one, kept within the strip.</summary>
        private void ShowFrom(int startIdx)
        {
            int count = System.Math.Min(mItems.Count, ShowableItems);
            StartIdx = System.Math.Max(0, System.Math.Min(mItems.Count - count, startIdx));
            EndIdx = StartIdx + count - 1;
        }

        /// <summary>Lays the shown items out from Center; the others get empty bounds.</summary>
        protected void RecalcPosition()
        {
            for (int i = 0; i < mItems.Count; i++)
            {
                SelectorMenuItem item = mItems.GetItem(i);
                if (i >= StartIdx && i <= EndIdx)
                    item.SetBounds(new Rectangle(Center.X + (i - StartIdx) * (ThumbnailSize.Width + ThumbnailGap), Center.Y,
                        ThumbnailSize.Width, ThumbnailSize.Height));
                else
                    item.SetBounds(Rectangle.Empty);
            }
            int shown = System.Math.Max(0, EndIdx - StartIdx + 1);
            Bounds = new Rectangle(Center, new Size(shown * ThumbnailSize.Width + System.Math.Max(0, shown - 1) * ThumbnailGap, ThumbnailSize.Height));
        }

        public virtual void Resize()
        {
            RecalcPosition();
        }

        /// <summary>Moves the shown range by the scrolled number of items, within the strip.</summary>
        protected virtual void OnScroll(StripScrollEventContext context)
        {
            ShowFrom(StartIdx + context.Delta);
            HideItems();
            RecalcPosition();
            ShowItems();
        }

        public override void Show()
        {
            if (IsShowing())
                return;
            if (Window == null)
                Window = Application.ActiveDocument.DefaultWindow;
            Compose();
            Window.HeadsUpDisplays.Add(this);
            ShowItems();
            if (Behavior != null)
                Behavior.Begin();
            Window.Draw();
        }

        public override void Hide()
        {
            if (!IsShowing())
                return;
            if (Behavior != null)
                Behavior.End();
            HideItems();
            Window.HeadsUpDisplays.Remove(this);
            Window.Draw();
        }

        private void ShowItems()
        {
            for (int i = StartIdx; i <= EndIdx && i < mItems.Count; i++)
            {
                ShowItem(mItems.GetItem(i));
            }
        }

        private void ShowItem(SelectorMenuItem item)
        {
            if (item.ItemHUD == null)
                return;
            item.ItemHUD.Parent = this;
            item.ItemHUD.Show();
        }

        private void HideItems()
        {
            for (int i = 0; i < mItems.Count; i++)
            {
                SelectorMenuItem item = mItems.GetItem(i);
                if (item.ItemHUD != null && item.ItemHUD.IsShowing())
                    item.ItemHUD.Hide();
            }
        }
    }
}
