namespace Autodesk.Catalyst.Components.MaterialSelector
{
    using System.Drawing;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Components.OverlayControls.Windows;
    using Window = Autodesk.Catalyst.Components.Framework.Objects.Window;

    /// <summary>
    ///  Specialised Menu that holds texture menu items correctly.
    /// </summary>
    public class TextureMenu : CtxMenuWindow
    {
        /// <summary>
        /// Constructs a TextureMenu object
        /// </summary>
        /// <param name="location">Location of the menu.</param>
        /// <param name="window">The window that the menu is created in.</param>
        public TextureMenu(Point location, Window window)
            : base(location, window)
        {
            // Both constructors set the same drawing flags so a menu looks the same whichever way
            // it is built.
            this.KnockOut = true;
            this.Opacity = 1.99f;
        }

        /// <summary>
        /// Constructs a TextureMenu object
        /// </summary>
        /// <param name="rectangle">The bounds of the menu.</param>
        /// <param name="window">The window that the menu is created in.</param>
        /// <param name="anchor">The anchor the menu is attached to.</param>
        public TextureMenu(Rectangle rectangle, Window window, MenuWindowLocationAnchor anchor)
            : base(rectangle, window, anchor)
        {
            this.KnockOut = true;
            this.Opacity = 1.99f;
        }

        /// <summary>
        /// Gets the behavior of the menu.
        /// </summary>
        /// <returns>Returns the behavior of the menu.</returns>
        protected override HeadsUpDisplayCompositeBehavior GetBehavior()
        {
            // The composite is built once and reused on later calls, so behaviors are never added
            // twice.
            HeadsUpDisplayCompositeBehavior composite = Behavior as HeadsUpDisplayCompositeBehavior;

            if (null == composite)
            {
                composite = new HeadsUpDisplayCompositeBehavior(this);

                // behavior - close the windows and remove the HUD if an item is selected
                composite.AddBehavior(new CloseOnSelectBehavior(this));
                // The number passed here is handed straight to the dismiss behavior; its meaning
                // is defined there.
                composite.AddBehavior(new CtxSubMenuDismissBehavior(this, 32));
                // Along with close-on-select, these let the menu close either by picking an item
                // or by the other close paths.
                composite.AddBehavior(new CloseOnLMBCBehavior(this));
            }

            return composite;
        }

        /// <summary>
        /// Adds an item to the menu.
        /// </summary>
        /// <param name="itemInfo">The context menu item information.</param>
        /// <param name="itemPosition">The position that the item should be placed.</param>
        protected override void AddItem(CtxMenuInfo itemInfo, MenuItemPosition itemPosition)
        {
            // Drop-down entries become texture list items whose sub-menu is a TextureMenu; all
            // other kinds of entry use the base handling.
            if (itemInfo is CtxMenuDropDownItemInfo)
            {
                CtxMenuDropDownItemInfo info = itemInfo as CtxMenuDropDownItemInfo;

                FwTextureMenuListItem newMenuItem = new FwTextureMenuListItem(this, info.DropDownList);
                newMenuItem.UniqueIdentifier = info.Id;
                newMenuItem.Caption = info.Label;
                newMenuItem.Icon = info.Icon;

                if (itemPosition == MenuItemPosition.Top)
                {
                    this.ControlView.AddFirst(newMenuItem);
                }
                else
                {
                    this.ControlView.Add(newMenuItem);
                }

                // The position is set after the item is added to the view, as a sub-menu entry.
                newMenuItem.MenuItemPosition = MenuItemLocation.SubMenu;
                return;
            }

            base.AddItem(itemInfo, itemPosition);
        }

        /// <summary>
        /// Adds a menu item to the Menu.
        /// </summary>
        /// <param name="itemInfo">The menu item information.</param>
        /// <param name="itemPosition">The position the item should be placed at.</param>
        public void AddMenuItem(CtxMenuInfo itemInfo, MenuItemPosition itemPosition)
        {
            // Public wrapper so code outside the class can call the protected AddItem.
            this.AddItem(itemInfo, itemPosition);
        }
    }
}
