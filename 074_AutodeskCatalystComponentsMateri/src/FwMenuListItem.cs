namespace Autodesk.Catalyst.Components.MaterialSelector
{
    using System.Collections.Generic;
    using System.Drawing;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Components.OverlayControls.Windows;

    /// <summary>
    /// Specialised MenuWindow item that overrides the bloom behviour
    /// </summary>
    public class FwMenuListItem : FwMenuItem
    {
        private List<CtxMenuInfo> mItems;

        /// <summary>
        /// Constructs a FwMenuListItem
        /// </summary>
        /// <param name="headsUpDisplay">The parent HeadsUpDisplay that the item is being added to</param>
        /// <param name="items">The items to populate the submenu with</param>
        public FwMenuListItem(HeadsUpDisplay headsUpDisplay, List<CtxMenuInfo> items)
            : base(headsUpDisplay)
        {
            mItems = items;
            if (Icon == null)
            {
                Icon = Plugin.Statics.ContextMenuEmptyIcon;
            }
        }

        /// <summary>
        /// Gets whether the item has a sub menu.
        /// </summary>
        public override bool HasSubMenu
        {
            get
            {
                // A null or empty list means no sub-menu arrow and no sub-menu.
                return (mItems != null && mItems.Count > 0);
            }
        }

        /// <summary>
        /// Gets whether the item is selectable.
        /// </summary>
        public override bool IsSelectable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the sub menu for the list item.
        /// </summary>
        /// <returns>Returns the created sub menu.</returns>
        public override MenuWindow CreateSubMenu()
        {
            CtxMenuWindow menu = null;
            Point location = Extents.Location;
            // The sub-menu opens touching the item's right edge, e.g. an item at (10, 50) that is
            // 120 wide gives (130, 50).
            location.Offset(Extents.Width, 0);

            // An existing sub-menu is moved and re-parented rather than rebuilt, so its items are
            // not added a second time.
            if (SubMenu != null && SubMenu is CtxMenuWindow)
            {
                (SubMenu as CtxMenuWindow).UpdatePosition(location);
                menu = SubMenu as CtxMenuWindow;
                menu.Parent = HeadsUpDisplay;
                menu.ParentMenuItem = this;
            }
            else
            {
                // Subclasses choose the window type through CreateSubMenuWindow; the result must
                // be a CtxMenuWindow or the next line throws.
                menu = CreateSubMenuWindow(location) as CtxMenuWindow;
                menu.Parent = HeadsUpDisplay;
                menu.ParentMenuItem = this;
                menu.KnockOut = true;
                menu.Frame.Layout = FrameLayout.None;
                FrameBannerNone banner = new FrameBannerNone(menu.Frame);
                menu.Banner = banner;

                if (mItems != null && mItems.Count > 0)
                {
                    menu.AddItems(mItems);
                }
            }

            return menu;
        }

        /// <summary>
        /// Creates a sub menu window based on the location.
        /// </summary>
        /// <param name="location">The location for the menu window to be created at</param>
        /// <returns>Returns the created menu window.</returns>
        protected virtual MenuWindow CreateSubMenuWindow(Point location)
        {
            // Overridable hook; the default makes a plain context menu window.
            MenuWindow result = new CtxMenuWindow(location, HeadsUpDisplay.Window);

            return result;
        }
    }
}
