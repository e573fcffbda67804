// Stand-in for the framework's overlay controls: a graphical menu drawn from images: a default image,
// and a regions image of the same size in which each item's area is painted in the item's region
// colour; the item under a point is the one whose colour the regions image has there.
using System.Drawing;
using System.Linq;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Menus
{
    public class GraphicalIdMenu : GraphicalMenu
    {
        private readonly GraphicalMenuIdItems mItems = new GraphicalMenuIdItems();
        private Point mCenter;

        public GraphicalIdMenu(Application application)
            : base(application)
        {
        }

        public GraphicalMenuIdItems Items
        {
            get { return mItems; }
        }

        public Bitmap ImageForRegions { get; private set; }

        public Bitmap ImageForDefaultState { get; private set; }

        /// <summary>The image drawn while an item is highlighted: the active item's highlight image.</summary>
        public virtual Bitmap ImageForActiveState
        {
            get
            {
                GraphicalMenuIdItem active = ActiveItem as GraphicalMenuIdItem;
                return active != null && active.ImageForHighlight != null ? active.ImageForHighlight : ImageForDefaultState;
            }
        }

        public virtual Point Center
        {
            get { return mCenter; }
            set { mCenter = value; }
        }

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
            return mItems.Cast<GraphicalMenuIdItem>().FirstOrDefault(item => item.RegionColor.ToArgb() == argb);
        }

        /// <summary>The menu is put over its window by whoever shows it; showing only marks it to be drawn.</summary>
        public override void Show()
        {
            Invalidate();
        }

        public override void Hide()
        {
        }
    }
}
