// Stand-in for the modelling framework's user interface layer: the display of one document's
// thumbnail in the document strip: a frame the size of the strip's thumbnails, the document's name
// under a screenshot of its window, and one item (the whole frame) that is highlighted under the
// pointer and chooses the document when clicked.
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.UI.Common.HUDs.DocSelector
{
    public class SelectorItemHud : GraphicalIdMenu
    {
        private const string BaseItemId = "SelectorItemBase";
        private static readonly Color BaseItemRegionColor = Color.FromArgb(255, 0, 0);

        protected Bitmap mScreenshot;
        protected string mItemName;
        protected Font mFont;
        protected SolidBrush mBrush;

        public SelectorItemHud(Application application, ModelDocument doc, SelectorMenuItem item)
            : base(application)
        {
            ContainedDoc = doc;
            BaseSelectorItem = item;
            mFont = new Font(FontFamily.GenericSansSerif, 6);
            mBrush = new SolidBrush(Color.Black);
            Compose();
        }

        public ModelDocument ContainedDoc { get; private set; }

        public SelectorMenuItem BaseSelectorItem { get; private set; }

        private Size FrameSize
        {
            get { return ((StripControl)BaseSelectorItem.HeadsUpDisplay).ThumbnailSize; }
        }

        /// <summary>The frame, the document's name in it, and the one item covering it.</summary>
        protected override void Compose()
        {
            Bitmap regions = new Bitmap(FrameSize.Width, FrameSize.Height);
            using (Graphics g = Graphics.FromImage(regions))
                g.Clear(BaseItemRegionColor);
            mItemName = ContainedDoc.DisplayName;
            Bitmap defaultImage = GetBkgrndImage();
            Bitmap highlightImage = GetItemHlBkgrndImage(BaseItemId);
            foreach (Bitmap image in new[] { defaultImage, highlightImage })
                using (Graphics g = Graphics.FromImage(image))
                    g.DrawString(GetDisplayString(), mFont, mBrush, new Point(4, FrameSize.Height - 14));
            SetImages(regions, defaultImage);

            GraphicalMenuIdItem item = new GraphicalMenuIdItem(this, BaseItemId);
            item.RegionColor = BaseItemRegionColor;
            item.ImageForHighlight = highlightImage;
            item.OnEvent += OnItemSelection;
            Items.Add(item);
            Bounds = new Rectangle(Bounds.Location, FrameSize);
        }

        /// <summary>A click on the thumbnail makes its document the active one.</summary>
        protected virtual void OnItemSelection(object sender, EventArgs e)
        {
            HUDItemArgs args = e as HUDItemArgs;
            if (args != null && args.EventContext == HUDItemArgs.Context.HandleMouseClick && Application.ActiveDocument != ContainedDoc)
                ContainedDoc.Activate();
        }

        public GraphicalMenuIdItem GetHUDBaseItem()
        {
            foreach (GraphicalMenuIdItem item in (System.Collections.Generic.IEnumerable<GraphicalMenuIdItem>)Items)
                if (item.Id == BaseItemId)
                    return item;
            return null;
        }

        /// <summary>A picture of the document's window, the size of the frame's picture area.</summary>
        protected void CreateScreenshot()
        {
            if (mScreenshot != null)
                mScreenshot.Dispose();
            Window window = ContainedDoc.DefaultWindow;
            Size size = new Size(Math.Max(1, FrameSize.Width - 6), Math.Max(1, FrameSize.Height - 40));
            mScreenshot = window != null ? window.DrawImage(size.Width, size.Height, DrawImageFlags.None) : new Bitmap(size.Width, size.Height);
        }

        public virtual void UpdateScreenshot()
        {
            CreateScreenshot();
        }

        public virtual void UpdateName()
        {
            mItemName = ContainedDoc.DisplayName;
        }

        /// <summary>The name cut to 12 characters and "..." when longer.</summary>
        protected string GetDisplayString()
        {
            return mItemName == null || mItemName.Length <= 12 ? mItemName : mItemName.Substring(0, 12) + "...";
        }

        /// <summary>A fresh frame: white with a grey border.</summary>
        protected Bitmap GetBkgrndImage()
        {
            return DrawFrame(Color.Gray);
        }

        /// <summary>A fresh highlighted frame for the item with the id, or null for no such item.</summary>
        protected Bitmap GetItemHlBkgrndImage(string uniqueIdentifier)
        {
            return uniqueIdentifier == BaseItemId ? DrawFrame(Color.SteelBlue) : null;
        }

        private Bitmap DrawFrame(Color border)
        {
            Bitmap image = new Bitmap(FrameSize.Width, FrameSize.Height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                using (Pen pen = new Pen(border, 2))
                    g.DrawRectangle(pen, 1, 1, FrameSize.Width - 2, FrameSize.Height - 2);
            }
            return image;
        }

        /// <summary>Shows the thumbnail over its strip's window.</summary>
        public override void Show()
        {
            if (IsShowing())
                return;
            Window = BaseSelectorItem.HeadsUpDisplay.Window ?? Application.ActiveDocument.DefaultWindow;
            Window.HeadsUpDisplays.Add(this);
            base.Show();
        }

        public override void Hide()
        {
            if (!IsShowing())
                return;
            Window.HeadsUpDisplays.Remove(this);
            Window = null;
        }

        public override bool IsShowing()
        {
            return Window != null && Window.HeadsUpDisplays.Contains(this);
        }
    }
}
