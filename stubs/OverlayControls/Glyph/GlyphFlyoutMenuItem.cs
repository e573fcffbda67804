// Stand-in for the framework's overlay controls: an item of a glyph's fly-out menu.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Glyph
{
    public class GlyphFlyoutMenuItem : HeadsUpDisplayItem
    {
        public GlyphFlyoutMenuItem(GlyphFlyoutMenu menu, GlyphFlyoutMenuItemStruct itemStruct)
            : base(menu)
        {
            UniqueIdentifier = itemStruct.mUniqueId;
            Text = itemStruct.mMenuText;
            Icon = itemStruct.mIcon;
            HdlDefaultImg = itemStruct.mHdlDefault;
            HdlHighlightImg = itemStruct.mHdlHighlight;
            ItemStruct = itemStruct;
        }

        /// <summary>An item laid out by its menu itself (no fly-out description).</summary>
        protected GlyphFlyoutMenuItem(HeadsUpDisplay menu)
            : base(menu)
        {
        }

        public GlyphFlyoutMenuItemStruct ItemStruct { get; private set; }

        public string Text { get; set; }

        public Bitmap Icon { get; set; }

        public Bitmap HdlDefaultImg { get; set; }

        public Bitmap HdlHighlightImg { get; set; }

        /// <summary>Where the item sits in its menu (relative to the menu's corner).</summary>
        public Rectangle Region { get; set; }
    }
}
