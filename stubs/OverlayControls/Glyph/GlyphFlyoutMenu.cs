// Stand-in for the framework's overlay controls: the fly-out menu a glyph opens, one item per
// fly-out description of the glyph, stacked downwards from the menu's position.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Glyph
{
    public class GlyphFlyoutMenu : HeadsUpDisplay
    {
        protected Application mApplication;
        protected GlyphStruct mGlyphStruct;
        private readonly List<GlyphFlyoutMenuItem> mItems = new List<GlyphFlyoutMenuItem>();
        private Point mPosition;

        public GlyphFlyoutMenu(Application application, Point position, GlyphStruct glyphStruct, Glyph parentGlyph)
            : base(application)
        {
            mApplication = application;
            mGlyphStruct = glyphStruct;
            ParentGlyph = parentGlyph;
            ParentGlyphID = glyphStruct.ID;
            Parent = parentGlyph;
            foreach (GlyphFlyoutMenuItemStruct itemStruct in glyphStruct.FlyoutItems)
                mItems.Add(new GlyphFlyoutMenuItem(this, itemStruct));
            GlyphFlyoutMenuPosition = position;
        }

        public Glyph ParentGlyph { get; private set; }

        public string ParentGlyphID { get; private set; }

        public IList<GlyphFlyoutMenuItem> Items
        {
            get { return mItems; }
        }

        public Point GlyphFlyoutMenuPosition
        {
            get { return mPosition; }
            set
            {
                mPosition = value;
                PlaceItems();
            }
        }

        /// <summary>Stacks the items downwards from the menu's position, each the size of its region image.</summary>
        public virtual void PlaceItems()
        {
            int y = 0;
            int width = 0;
            foreach (GlyphFlyoutMenuItem item in mItems)
            {
                Size size = item.ItemStruct.mRegionImage != null ? item.ItemStruct.mRegionImage.Size : Size.Empty;
                item.Region = new Rectangle(0, y, size.Width, size.Height);
                y += size.Height;
                if (size.Width > width)
                    width = size.Width;
            }
            Bounds = new Rectangle(mPosition, new Size(width, y));
        }

        /// <summary>The item with the id, or null.</summary>
        public GlyphFlyoutMenuItem SelectFOutItem(string uniqueId)
        {
            foreach (GlyphFlyoutMenuItem item in mItems)
                if (item.UniqueIdentifier == uniqueId)
                    return item;
            return null;
        }

        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            foreach (GlyphFlyoutMenuItem item in mItems)
                if (item.Region.Contains(point))
                    return item;
            return null;
        }
    }
}
