// Stand-in for the framework's overlay controls: an entry of a menu window (icon and caption), which
// may open a submenu; one made from a ribbon control goes by its id. It draws its icon and caption side by side in its extents.
using System.Drawing;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Windows;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class ContextMenuItem : Control
    {
        /// <summary>The space around an item's content.</summary>
        public static readonly Margins PADDING = new Margins(4, 4, 2, 2);
        /// <summary>The width of the menu's border beside the items.</summary>
        public const int OFFSET_FOR_BOLDER = 1;

        protected ImageSprite mIconSprite;
        protected Text mCaptionText;
        protected Size mTextSize;
        private Bitmap mImage;

        public ContextMenuItem(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        public ContextMenuItem(HeadsUpDisplay headsUpDisplay, RibbonControl ribbonControl)
            : base(headsUpDisplay)
        {
            RibbonControl = ribbonControl;
            UniqueIdentifier = ribbonControl.UniqueIdentifier;
        }

        public RibbonControl RibbonControl { get; private set; }

        public MenuItemLocation MenuItemPosition { get; set; }

        public bool Highlighted { get; set; }

        /// <summary>Whether the item is the chosen (pressed) one.</summary>
        public bool Selected { get; set; }

        /// <summary>The menu the item opened, or null.</summary>
        public MenuWindow SubMenu { get; protected set; }

        public virtual bool HasSubMenu
        {
            get { return false; }
        }

        public virtual MenuWindow CreateSubMenu()
        {
            return null;
        }

        protected virtual Margins ControlMargins
        {
            get { return PADDING; }
        }

        public virtual string Caption
        {
            get { return mCaptionText == null ? null : mCaptionText.Message; }
            set
            {
                mCaptionText = new Text(GlobalStorageProvider.Instance, value);
                mTextSize = mCaptionText.ComputeSize();
                UpdateSize();
            }
        }

        public virtual Bitmap Icon
        {
            get { return mIconSprite == null ? null : mIconSprite.Texture.Bitmap; }
            set
            {
                mIconSprite = value == null ? null : new ImageSprite(GlobalStorageProvider.Instance, value);
                UpdateSize();
            }
        }

        /// <summary>The item is drawn as the image (a separator line) instead of icon and caption.</summary>
        public void SetImages(Bitmap image, Bitmap highlightImage, bool stretch)
        {
            mImage = Highlighted ? highlightImage : image;
            if (mImage != null)
                SetSize(mImage.Size);
        }

        private void UpdateSize()
        {
            Size icon = mIconSprite == null ? Size.Empty : mIconSprite.Extents.Size;
            SetSize(new Size(PADDING.Left + icon.Width + PADDING.Left + mTextSize.Width + PADDING.Right,
                PADDING.Top + System.Math.Max(icon.Height, mTextSize.Height) + PADDING.Bottom));
        }

        /// <summary>Clicking an item with a submenu opens the submenu.</summary>
        public override void OnClick(PathedObject pathToObject)
        {
            if (HasSubMenu)
            {
                SubMenu = CreateSubMenu();
                if (SubMenu != null)
                    SubMenu.Show();
            }
        }

        public override DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            DisplayList list = new DisplayList(modelDrawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);
            Point location = Extents.Location;
            if (mImage != null)
            {
                ImageSprite image = new ImageSprite(GlobalStorageProvider.Instance, mImage);
                image.Extents = Extents;
                Add(list, image, modelDrawContext);
                return list;
            }
            location.Offset(PADDING.Left, PADDING.Top);
            if (mIconSprite != null)
            {
                mIconSprite.Extents = new Rectangle(location, mIconSprite.Extents.Size);
                Add(list, mIconSprite, modelDrawContext);
                location.Offset(mIconSprite.Extents.Width + PADDING.Left, 0);
            }
            if (mCaptionText != null)
            {
                mCaptionText.Position = new Autodesk.Catalyst.Components.Core.Math.Point3d(location.X, location.Y, 0);
                Add(list, mCaptionText, modelDrawContext);
            }
            return list;
        }

        private static void Add(DisplayList list, Geometry geometry, ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            DisplayListItem item = new DisplayListItem(geometry);
            item.Attributes = modelDrawContext.PeekAttribute;
            list.Add(item);
        }
    }
}
