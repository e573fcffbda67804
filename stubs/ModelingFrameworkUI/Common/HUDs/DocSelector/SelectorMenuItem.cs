// Stand-in for the modelling framework's user interface layer: a thumbnail of a strip; its own
// heads-up display (ItemHUD) draws it over the window at the thumbnail's bounds.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.UI.Common.HUDs.DocSelector
{
    public class SelectorMenuItem : HeadsUpDisplayItem
    {
        private Rectangle mBounds;

        public SelectorMenuItem(HeadsUpDisplay headsUpDisplay, int index)
            : base(headsUpDisplay)
        {
            Index = index;
        }

        public int Index { get; private set; }

        public GraphicalIdMenu ItemHUD { get; set; }

        public Rectangle Bounds
        {
            get { return mBounds; }
        }

        protected internal virtual void SetBounds(Rectangle bounds)
        {
            mBounds = bounds;
        }

        public virtual void UpdateScreenshots()
        {
            SelectorItemHud hud = ItemHUD as SelectorItemHud;
            if (hud != null)
                hud.UpdateScreenshot();
        }
    }
}
