// Stand-in for the framework's overlay controls: a control of a heads-up display, with its extents on
// the window. It draws the display list it makes into a model window's draw.
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class Control : HeadsUpDisplayItem
    {
        private Rectangle mExtents;

        public Control(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        public virtual Rectangle Extents
        {
            get { return mExtents; }
            set { mExtents = value; }
        }

        public Size ControlSize
        {
            get { return mExtents.Size; }
        }

        public void SetSize(Size size)
        {
            mExtents.Size = size;
        }

        /// <summary>Whether the control is to be made again before it is drawn.</summary>
        public bool IsInvalid { get; private set; }

        public void Invalidate()
        {
            IsInvalid = true;
            HeadsUpDisplay.Invalidate();
        }

        /// <summary>Whether the point hits the control.</summary>
        public virtual bool ItemHitTest(Point point)
        {
            return Extents.Contains(point);
        }

        protected Bitmap mImageForDefaultState;
        protected Bitmap mImageForHighlight;

        /// <summary>The image drawn for the control, and the one drawn while it is the display's active item.</summary>
        public Bitmap DefaultImage
        {
            get { return mImageForDefaultState; }
        }

        public Bitmap HighlightImage
        {
            get { return mImageForHighlight; }
        }

        /// <summary>Gives the control its images; an unsized control takes the default image's size.</summary>
        public void SetImages(Bitmap highlightImage, Bitmap defaultImage)
        {
            SetImages(highlightImage, defaultImage, false);
        }

        /// <summary>Gives the control its images; keepExtents leaves its size as it is.</summary>
        public void SetImages(Bitmap highlightImage, Bitmap defaultImage, bool keepExtents)
        {
            mImageForHighlight = highlightImage;
            mImageForDefaultState = defaultImage;
            if (!keepExtents && defaultImage != null && Extents.Size.IsEmpty)
                Extents = new Rectangle(Extents.Location, defaultImage.Size);
        }

        public void SetLocation(Point location)
        {
            Extents = new Rectangle(location, Extents.Size);
        }

        /// <summary>What the control draws: its image (the highlight one while it is active), or none.</summary>
        public virtual DisplayList GetDrawDisplayList(ModelHeadsUpDisplayDrawContext modelDrawContext)
        {
            Bitmap image = HeadsUpDisplay != null && HeadsUpDisplay.ActiveItem == this && mImageForHighlight != null ? mImageForHighlight : mImageForDefaultState;
            if (image == null || modelDrawContext.ModelWindow == null)
                return null;
            ImageSprite sprite = new ImageSprite(Autodesk.Catalyst.Components.Interfaces.Storage.GlobalStorageProvider.Instance, image);
            sprite.Extents = Extents;
            DisplayList list = new DisplayList(modelDrawContext.ModelWindow.ModelDocument.ActiveModelSheet.Scene);
            DisplayListItem item = new DisplayListItem(sprite);
            item.Attributes = modelDrawContext.PeekAttribute;
            list.Add(item);
            return list;
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            ModelHeadsUpDisplayDrawContext modelContext = context as ModelHeadsUpDisplayDrawContext;
            if (modelContext != null)
            {
                modelContext.Draw(GetDrawDisplayList(modelContext));
                IsInvalid = false;
            }
        }
    }
}
