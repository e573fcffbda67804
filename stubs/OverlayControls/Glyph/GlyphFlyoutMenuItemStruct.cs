// Stand-in for the framework's overlay controls: what an item of a glyph's fly-out menu is made from
// (id, text, icon, the item's default/highlight/region images and the handle images it gives the glyph).
using System.Drawing;

namespace Autodesk.Catalyst.Components.OverlayControls.Glyph
{
    public class GlyphFlyoutMenuItemStruct
    {
        public string mUniqueId;
        public bool mEnabled;
        public string mMenuText;
        public Bitmap mIcon;
        public Bitmap mDefaultImage;
        public Bitmap mHighlightImage;
        public Bitmap mRegionImage;
        public Bitmap mHdlDefault;
        public Bitmap mHdlHighlight;

        public GlyphFlyoutMenuItemStruct(string uniqueId, bool enabled, Bitmap defaultImage, Bitmap highlightImage,
            Bitmap regionImage, Bitmap hdlDefault, Bitmap hdlHighlight)
        {
            mUniqueId = uniqueId;
            mEnabled = enabled;
            mDefaultImage = defaultImage;
            mHighlightImage = highlightImage;
            mRegionImage = regionImage;
            mHdlDefault = hdlDefault;
            mHdlHighlight = hdlHighlight;
        }
    }
}
