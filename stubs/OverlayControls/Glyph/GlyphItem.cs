// Stand-in for the framework's overlay controls: a glyph's handle, the clickable item of a glyph.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Glyph
{
    public class GlyphItem : HeadsUpDisplayItem
    {
        public GlyphItem(HeadsUpDisplay glyph, string uniqueIdentifier)
            : base(glyph)
        {
            UniqueIdentifier = uniqueIdentifier;
        }

        public Bitmap ImageDefault { get; set; }

        public Bitmap ImageForHighlight { get; set; }

        /// <summary>The clickable area, relative to the glyph's corner; empty: the whole glyph.</summary>
        public Rectangle GlyphItemRegion { get; set; }
    }
}
