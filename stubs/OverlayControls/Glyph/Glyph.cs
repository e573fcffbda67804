// Stand-in for the framework's overlay controls: a glyph, a small clickable handle drawn over the model
// at a 3-D point (its handle item, an icon, and a fly-out menu of choices opened from the handle). A
// click on the handle while the glyph is active takes the picks for the overlay (selection mode) and
// opens the fly-out menu when it has items.
using System;
using System.Drawing;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Model.Events;
using Autodesk.Catalyst.Components.Model.Objects;
using Autodesk.Catalyst.Components.OverlayControls.SelectionModes;
using DisplayAttributes = Autodesk.Catalyst.Components.Display.Attributes.Attributes;

namespace Autodesk.Catalyst.Components.OverlayControls.Glyph
{
    public class Glyph : HeadsUpDisplay
    {
        protected Application mApplication;
        protected GlyphStruct mGlyphStruct;
        protected GlyphItem mGlyphHdlItem;
        protected GlyphFlyoutMenu mGlyphFlyoutMenu;
        protected Point mGlyphScreenPosition;
        protected bool mGlyphSelectionMode;
        protected int mLevelShiftX;
        protected int mLevelShiftY;
        protected int mxInitOffset;
        protected int myInitOffset;
        protected int mHUDEditFieldShift;
        protected int mTemporaryShiftX;
        protected int mTemporaryShiftY;
        private bool mActive;

        public Glyph(Application application, GlyphStruct glyphStruct)
            : base(application)
        {
            mApplication = application;
            mGlyphStruct = glyphStruct;
            mGlyphHdlItem = new GlyphItem(this, glyphStruct.ID);
            mGlyphHdlItem.ImageDefault = glyphStruct.HdlDefaultImg;
            mGlyphHdlItem.ImageForHighlight = glyphStruct.HdlHighlightImg;
            SetImages(glyphStruct.HdlDefaultImg, glyphStruct.HdlHighlightImg);
            ImageForRegions = glyphStruct.HdlRegionImg ?? glyphStruct.HdlDefaultImg;
            Icon = glyphStruct.Icon;
            Glyph3DPosition = glyphStruct.Position3d;
            mGlyphFlyoutMenu = CreateFlyoutMenu(Point.Empty);
        }

        public GlyphItem GlyphHdlItem
        {
            get { return mGlyphHdlItem; }
        }

        public string GlyphID
        {
            get { return mGlyphStruct.ID; }
        }

        public Bitmap Icon { get; set; }

        public Bitmap ImageForDefaultState { get; private set; }

        public Bitmap ImageForHighlightState { get; private set; }

        public Bitmap ImageForRegions { get; protected set; }

        /// <summary>The size the glyph's handle is drawn at.</summary>
        public Size GlyphNewImageSize
        {
            get { return ImageForDefaultState != null ? ImageForDefaultState.Size : Size.Empty; }
        }

        public Point3d Glyph3DPosition { get; set; }

        /// <summary>How many handle heights the glyph sits above its 3-D point's window position.</summary>
        public int GlyphVerticalLevel { get; set; }

        public Point GlyphBaseScreenPosition { get; set; }

        /// <summary>Whether the glyph is placed on the screen (a fixed window position) rather than following its 3-D point.</summary>
        public bool mb2DControled;

        public void SetImages(Bitmap imageDefault, Bitmap imageForHighlight)
        {
            ImageForDefaultState = imageDefault;
            ImageForHighlightState = imageForHighlight;
            base.SetImages(imageForHighlight, imageDefault);
            Invalidate();
        }

        public virtual bool Active
        {
            get { return mActive; }
            set
            {
                if (mActive == value)
                    return;
                mActive = value;
                MouseEvents mouseEvents = Application.EventManager.MouseEvents;
                if (mActive)
                    mouseEvents.OnMouseEventDown += new MouseEventContextHandler(MouseEvents_OnMouseEventDown);
                else
                {
                    mouseEvents.OnMouseEventDown -= new MouseEventContextHandler(MouseEvents_OnMouseEventDown);
                    PopGlyphSelectionMode();
                }
            }
        }

        /// <summary>The glyph's window position (its corner); setting it adds the level and temporary shifts.</summary>
        protected virtual Point GlyphScreenPosition
        {
            get { return mGlyphScreenPosition; }
            set
            {
                mGlyphScreenPosition = new Point(value.X + mLevelShiftX + mxInitOffset + mHUDEditFieldShift + mTemporaryShiftX,
                    value.Y + mLevelShiftY + myInitOffset + mTemporaryShiftY);
                Size size = ImageForRegions != null ? ImageForRegions.Size : Size.Empty;
                Bounds = new Rectangle(mGlyphScreenPosition, size);
                if (mGlyphFlyoutMenu != null)
                    mGlyphFlyoutMenu.GlyphFlyoutMenuPosition = new Point(mGlyphScreenPosition.X + size.Width, mGlyphScreenPosition.Y);
                Invalidate();
            }
        }

        public virtual Point Center
        {
            get { return new Point(Bounds.X + Bounds.Width / 2, Bounds.Y + Bounds.Height / 2); }
            set { Bounds = new Rectangle(value.X - Bounds.Width / 2, value.Y - Bounds.Height / 2, Bounds.Width, Bounds.Height); }
        }

        public void SetGlyphTemporaryOffset(int xShift, int yShift)
        {
            mTemporaryShiftX = xShift;
            mTemporaryShiftY = yShift;
        }

        public void SetGlyphLevelShift(int xShift, int yShift)
        {
            mLevelShiftX = xShift;
            mLevelShiftY = yShift;
        }

        public virtual void Update(GlyphState state)
        {
            Invalidate();
        }

        protected virtual GlyphFlyoutMenu CreateFlyoutMenu(Point flyoutPosition)
        {
            return new GlyphFlyoutMenu(mApplication, flyoutPosition, mGlyphStruct, this);
        }

        /// <summary>Places the glyph at its 3-D point's window position; true when it moved.</summary>
        protected virtual bool RecomputeScreenPoint()
        {
            ModelWindow modelWindow = Window as ModelWindow;
            ModelDocument document = modelWindow != null ? modelWindow.ModelDocument ?? modelWindow.Document as ModelDocument : null;
            if (document == null || document.ActiveModelSheet == null || document.ActiveModelSheet.Scene == null)
                return false;
            Point2d device = modelWindow.WorldToDevice(Glyph3DPosition);
            int height = ImageForRegions != null ? ImageForRegions.Height : 0;
            Point position = new Point((int)device.x, (int)device.y - GlyphVerticalLevel * height);
            if (position == GlyphBaseScreenPosition && Bounds.Size != Size.Empty)
                return false;
            GlyphBaseScreenPosition = position;
            GlyphScreenPosition = position;
            return true;
        }

        public override void Show()
        {
            if (Document == null)
                Document = Application.ActiveDocument;
            if (Window == null && Document != null)
                Window = Document.DefaultWindow;
            RecomputeScreenPoint();
            if (!IsShowing())
                base.Show();
        }

        public override void Hide()
        {
            HideFlyoutMenu();
            if (IsShowing())
                base.Hide();
        }

        public virtual void ShowFlyoutMenu()
        {
            if (mGlyphFlyoutMenu == null || mGlyphFlyoutMenu.Items.Count == 0 || mGlyphFlyoutMenu.IsShowing())
                return;
            mGlyphFlyoutMenu.Document = Document;
            mGlyphFlyoutMenu.Window = Window;
            mGlyphFlyoutMenu.Show();
        }

        public virtual void HideFlyoutMenu()
        {
            if (mGlyphFlyoutMenu != null && mGlyphFlyoutMenu.IsShowing())
                mGlyphFlyoutMenu.Hide();
        }

        /// <summary>Whether the window point lies on the handle's clickable area.</summary>
        protected virtual bool IsInsideRegion(Point screenCursorPosition)
        {
            Rectangle region = mGlyphHdlItem.GlyphItemRegion;
            if (region.IsEmpty)
                return Bounds.Contains(screenCursorPosition);
            region.Offset(Bounds.Location);
            return region.Contains(screenCursorPosition);
        }

        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            Point screen = new Point(point.X + Bounds.X, point.Y + Bounds.Y);
            return IsInsideRegion(screen) ? mGlyphHdlItem : null;
        }

        /// <summary>A press on the handle: the overlay takes the picks and the fly-out opens.</summary>
        protected virtual void MouseEvents_OnMouseEventDown(MouseEventContext context)
        {
            if (!Active || !IsShowing() || context.MouseEventArgs == null)
                return;
            Point local = Point.Empty;
            if (!Occupies(context.MouseEventArgs.Location, ref local) || GetHitItem(local) != mGlyphHdlItem)
                return;
            context.Handled = true;
            if (!mGlyphSelectionMode)
            {
                Application.EventManager.SelectionEvents.PushSelectionMode(OverlayControlSelectionMode.Instance);
                mGlyphSelectionMode = true;
            }
            ShowFlyoutMenu();
        }

        protected void PopGlyphSelectionMode()
        {
            if (mGlyphSelectionMode)
            {
                mGlyphSelectionMode = false;
                Application.EventManager.SelectionEvents.PopSelectionMode();
            }
        }

        protected virtual void OnCameraEventOperationBegin(CameraEventContext context)
        {
        }

        protected virtual void OnCameraEventOperationEnd(CameraEventContext context)
        {
            RecomputeScreenPoint();
        }

        /// <summary>The attributes the glyph is drawn with (its opacity).</summary>
        protected DisplayAttributes GetAttributes()
        {
            DisplayAttributes attributes = new DisplayAttributes();
            attributes.Add(new Autodesk.Catalyst.Components.Display.Attributes.OpacityAttribute(Opacity));
            return attributes;
        }

        /// <summary>The handle (highlighted while under the pointer) and the icon centred on it.</summary>
        protected virtual DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            ModelSheet sheet = modelDrawContext.ModelWindow != null && modelDrawContext.ModelWindow.ModelDocument != null
                ? modelDrawContext.ModelWindow.ModelDocument.ActiveModelSheet : null;
            DisplayList list = new DisplayList(sheet != null ? sheet.Scene : null);
            Bitmap handle = ActiveItem == mGlyphHdlItem && mGlyphHdlItem.ImageForHighlight != null
                ? mGlyphHdlItem.ImageForHighlight : mGlyphHdlItem.ImageDefault;
            if (handle != null)
                list.Add(Sprite(handle, new Rectangle(Bounds.Location, handle.Size)));
            if (Icon != null)
            {
                Point corner = new Point(Bounds.X + (Bounds.Width - Icon.Width) / 2, Bounds.Y + (Bounds.Height - Icon.Height) / 2);
                list.Add(Sprite(Icon, new Rectangle(corner, Icon.Size)));
            }
            return list;
        }

        private DisplayListItem Sprite(Bitmap image, Rectangle extents)
        {
            ImageSprite sprite = new ImageSprite((IStorageProvider)GlobalStorageProvider.Instance, image);
            sprite.Extents = extents;
            DisplayListItem item = new DisplayListItem(sprite);
            item.Attributes = GetAttributes();
            return item;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            base.Draw(context);
            ModelHeadsUpDisplayDrawContext modelDrawContext = context as ModelHeadsUpDisplayDrawContext;
            if (modelDrawContext != null)
                modelDrawContext.Draw(GetDrawDisplayList(modelDrawContext));
        }

        /// <summary>Where a glyph sits against the point it is anchored to.</summary>
        public enum GlyphPositionTypeEnum
        {
            Middle,
            /// <summary>At a fixed point of the window.</summary>
            E_GLYPH_POSITION_AT_2DPOINT_FIXED,
            /// <summary>Sunk into the bottom right corner of the anchor.</summary>
            eGlyphSunkenBottomRight,
        }
    }
}
