// Stand-in for the framework's overlay controls: an entry of a strip menu, the list a glyph's fly-out
// shows (an image drawn plain or highlighted, laid out in the menu at its bounds). It is a kind of
// fly-out item, so a pick on it goes to the glyph that owns the menu.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Glyph;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class StripMenuItem : GlyphFlyoutMenuItem
    {
        public StripMenuItem(HeadsUpDisplay headsUpDisplay, int itemIndex)
            : base(headsUpDisplay)
        {
            ItemIndex = itemIndex;
        }

        /// <summary>The entry's place in its menu.</summary>
        public int ItemIndex { get; private set; }

        public Bitmap ImageDefault { get; set; }

        public Bitmap ImageForHighlight { get; set; }

        /// <summary>Where the entry sits in its menu (relative to the menu's corner).</summary>
        public Rectangle Bounds
        {
            get { return Region; }
            set { SetBounds(value); }
        }

        /// <summary>The part of the entry the menu shows.</summary>
        public virtual Rectangle ShowableBounds { get; set; }

        protected virtual void SetBounds(Rectangle bounds)
        {
            Region = bounds;
        }
    }
}
