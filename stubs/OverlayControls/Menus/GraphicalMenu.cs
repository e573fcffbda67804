// Stand-in for the framework's overlay controls: a menu of graphical items (buttons) drawn over a
// document's window.
using System.Collections.Generic;
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class GraphicalMenu : Windows.Window
    {
        public GraphicalMenu(Application application)
            : base(application)
        {
            GlyphHdlItem = new GraphicalMenuItem(this);
        }

        /// <summary>The glyph the menu is opened from.</summary>
        public GraphicalMenuItem GlyphHdlItem { get; private set; }

        /// <summary>The id of the item shown as chosen.</summary>
        public string SelectedItemId { get; private set; }

        protected Application mApplication;

        private readonly GraphicalMenuIdItems mItems = new GraphicalMenuIdItems();

        public GraphicalMenuIdItems Items
        {
            get { return mItems; }
        }

        /// <summary>The menu's image, and the image of the same size in which each item's area is
        /// painted in the item's region colour.</summary>
        public Bitmap ImageForDefaultState { get; private set; }

        public Bitmap ImageForRegions { get; private set; }

        public void SetImages(Bitmap regions, Bitmap defaultState)
        {
            ImageForRegions = regions;
            ImageForDefaultState = defaultState;
            Invalidate();
        }

        /// <summary>The item whose region colour the regions image has at the point (relative to the menu's corner).</summary>
        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            if (ImageForRegions == null || point.X < 0 || point.Y < 0 || point.X >= ImageForRegions.Width || point.Y >= ImageForRegions.Height)
                return null;
            int argb = ImageForRegions.GetPixel(point.X, point.Y).ToArgb();
            foreach (GraphicalMenuIdItem item in (IEnumerable<GraphicalMenuIdItem>)mItems)
                if (item.RegionColor.ToArgb() == argb)
                    return item;
            return null;
        }

        public void SelectItem(string id)
        {
            SelectedItemId = id;
            Invalidate();
        }
    }
}
