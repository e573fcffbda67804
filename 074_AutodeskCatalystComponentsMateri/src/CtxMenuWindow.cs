using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Containers;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.OverlayControls.Windows;
using Control = Autodesk.Catalyst.Components.OverlayControls.Controls.Control;
using Window = Autodesk.Catalyst.Components.Framework.Objects.Window;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// Context menu overlay whose items are built from CtxMenuInfo descriptions and laid out with
    /// border styles for the first, last and separator entries. Visibility is tracked by
    /// mIsShowing, not by membership in the window's heads-up display list.
    /// </summary>
    public class CtxMenuWindow : MenuWindow
    {
        protected bool mIsShowing;
        /// <summary>
        /// Pixel margin handed to CtxSubMenuDismissBehavior when the behaviour is first composed in
        /// GetBehavior.
        /// </summary>
        protected const int DismissBuffer = 32;

        /// <summary>
        /// The separator control is created externally and passed in. We inspect the properties
        /// of the separator to use when drawing each instance of the separator.
        /// </summary>
        private RibbonControlSeperator mSeparator;
        //Default index to render the menu items
        private int mDefaultItemIdx = -1;

        #region Ctor
        /// <summary>
        /// Basic constructor which expects the caller to manage the position of the Ctx menu
        /// </summary>
        /// <param name="location">Screen location of the Ctx menu</param>
        /// <param name="window">Parent window</param>
        public CtxMenuWindow(Point location, Window window):this(new Rectangle(location.X, location.Y, 0, 0), window, MenuWindowLocationAnchor.NorthWest )
        {

        }

        /// <summary>
        /// Basic constructor which lets a menu window be positioned relative to another window anchored on a particular location.
        /// </summary>
        /// <param name="rectangle">Window bounds of window you want to anchor menuwindow onto</param>
        /// <param name="window">Parent window</param>
        /// <param name="anchor">Anchor location of parent window bounds</param>
        public CtxMenuWindow(Rectangle rectangle, Window window, MenuWindowLocationAnchor anchor):base(rectangle, window, anchor)
        {
            // UseDefaultWidth is turned off so the background frame does not impose its own
            // default width on the menu.
            FrameBackgroundContextMenu ctxBackground = new FrameBackgroundContextMenu(Frame);
            ctxBackground.UseDefaultWidth = false;
            Background = ctxBackground;

        }
        #endregion

        #region Override
        protected override void Compose()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Sets the Default Menu Items based on an Index
        /// </summary>
        public CtxMenuItemButton DefaultItem
        {
            get
            {
                CtxMenuItemButton ctxButton = null;
                // Guards the ElementAt calls below: an index of -1 or one past the last control
                // returns null instead of throwing.
                if (ControlView.Count() > 0 && ControlView.Count() > DefaultIndex && DefaultIndex >= 0)
                {
                    if (ControlView.ElementAt(mDefaultItemIdx) is CtxMenuItemButton)
                    {
                        ctxButton = ControlView.ElementAt(mDefaultItemIdx) as CtxMenuItemButton;
                    }
                }
                return ctxButton;
            }
        }
          
        public int DefaultIndex
        {
            get
            {
                return mDefaultItemIdx;
            }
            set
            {
                if (value != mDefaultItemIdx)
                {
                    mDefaultItemIdx = value;
                    // The index is stored even when it is out of range or not a button, so a later
                    // CreateMenuItem can match it against ControlView.Count(). Any index from 0
                    // up to the last control is flagged here when it is a button.
                    if (value < ControlView.Count() && value >= 0)
                    {
                        if (ControlView.ElementAt(mDefaultItemIdx) is CtxMenuItemButton)
                        {
                            (ControlView.ElementAt(mDefaultItemIdx) as CtxMenuItemButton).IsDefault = true;
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Override for the header item hit test. The context menu does not strictly adhere to the header/body format
        /// (at least not with the hit test) so just do a bounds test on the entire ctx menu.
        /// </summary>
        /// <param name="point">The hit point to test</param>
        /// <returns>NULL or the header item if successful.</returns>
        public override Framework.Objects.HeadsUpDisplayItem GetHitItem(Point point)
        {
            // Tests the whole menu rather than a header region, since the context menu has no
            // strict header/body split.
            Framework.Objects.HeadsUpDisplayItem hit = HitTest(point);

            return hit;
        }

        /// <summary>
        /// Hides the context menu.
        /// </summary>
        public override void Hide()
        {
            if (IsShowing())
            {
                // Before we go ensure that any open submenu gets closed up cleanly.
                // If no sub menus are open, so be it nothing will get closed.
                HideSubMenus();
                // Clears the highlight on the item that opened this submenu and drops the link, so
                // a hidden submenu no longer points back at its parent.
                if (ParentMenuItem != null)
                {
                    ParentMenuItem.Highlighted = false;
                    ParentMenuItem = null;
                }

                mIsShowing = false;
                // Removing the menu from the display list and redrawing is what makes it
                // disappear. Clearing mIsShowing alone only changes IsShowing().
                Window.HeadsUpDisplays.Remove(this);
                Document.Draw();
            }
        }

        /// <summary>
        /// Steps through each menu item and calls Hide() on each submenu.
        /// </summary>
        public void HideSubMenus()
        {
            ControlView view = ControlView;
            if (view != null)
            {
                foreach (Control ctrl in view)
                {
                    ContextMenuItem ctxItem = ctrl as ContextMenuItem;
                    if (ctxItem != null && ctxItem.SubMenu != null)
                    {
                        ctxItem.SubMenu.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// This checks if any sub menus are visible
        /// </summary>
        /// <returns>false - When there is not submenu being shown</returns>
        public bool IsShowingSubMenu()
        {
            ControlView view = ControlView;
            if (view != null)
            {
                foreach (Control ctrl in view)
                {
                    ContextMenuItem ctxItem = ctrl as ContextMenuItem;
                    if (ctxItem != null && ctxItem.SubMenu != null && ctxItem.SubMenu.IsShowing())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines if the Ctx menu is showing or not
        /// </summary>
        /// <returns>true if the Ctx menu is currently being shown</returns>
        public override bool IsShowing()
        {
            return this.mIsShowing;
        }

        /// <summary>
        /// Shows the context menu with any additional safe area to add-
        /// </summary>
        /// <param name="additionalSafeArea">an additional area for overlapping the parent menu area</param>
        public override void Show(Rectangle additionalSafeArea)
        {
            //do not put the logic in this show routine
            //unless on safe area overlapping with the parent menu is wanted.
            Show();
        }

        /// <summary>
        /// Displays the context menu.
        /// </summary>
        public override void Show()
        {
            // A second Show while already visible returns early, so the menu is never added to
            // HeadsUpDisplays twice and Behavior.Begin is never run twice.
            if (IsShowing())
            {
                return;
            }

            // GetBehavior reuses an existing composite behaviour, so the close and dismiss
            // handlers are built once per menu rather than on every Show.
            Behavior = GetBehavior();
            if (Behavior != null)
            {
                Behavior.Begin();
            }

            Window.HeadsUpDisplays.Add(this);
            mIsShowing = true;
            // Shows the full menu immediately, with no partial reveal.
            VisiblePortion = 1f;
            Document.Draw();
        }

        /// <summary>
        /// Update the given menu window to be positioned with the given position(top-left corner) argument.
        /// Use this call if you change the size of the menu.
        /// </summary>
        /// <param name="position">top-left position of the menu window</param>
        public void UpdatePosition(Point position)
        {
            // Only the location changes; the size is kept. ControlView.Extents must follow Bounds,
            // or the items lay out at the old position.
            Bounds = new Rectangle(position, Bounds.Size);
            mLocation = Bounds.Location;
            ControlView.Extents = Bounds;
            LayoutRibbonControls();
        }

        /// <summary>
        /// Returns the proper context menu behavior.
        /// </summary>
        /// <returns>the context menu behavior</returns>
        protected virtual HeadsUpDisplayCompositeBehavior GetBehavior()
        {
            HeadsUpDisplayCompositeBehavior behavior = Behavior as HeadsUpDisplayCompositeBehavior;
            if (behavior == null)
            {
                // Order of composition: close on item select, close on left click outside, then
                // submenu dismissal with DismissBuffer as its margin.
                behavior = new HeadsUpDisplayCompositeBehavior(this);
                behavior.AddBehavior(new ContextMenuCloseOnSelectBehavior(this));
                behavior.AddBehavior(new ContextMenuCloseOnLMBCBehavior(this));
                behavior.AddBehavior(new CtxSubMenuDismissBehavior(this, DismissBuffer));
            }
            return behavior;
        }

        /// <summary>
        /// Insert a batch of menu items at the end of the existing menu.
        /// </summary>
        /// <param name="items">list of menu items</param>
        public virtual void AddItems(List<CtxMenuInfo> items)
        {
            //function to add items at the end of the menu
            if (items != null && items.Count > 0)
            {
                // Each item is appended without relayout. Borders and size are recomputed once
                // after the whole batch.
                foreach (CtxMenuInfo item in items)
                {
                    AddItem(item, MenuItemPosition.Bottom);
                }
                //reset the positions for the border draw and redo the menu items
                UpdateMenuItemPositions();
                //Resize the Menu window
                LayoutRibbonControls();
            }
        }

        /// <summary>
        /// Adds a menu item at the top or at the bottom of the menu.
        /// </summary>
        private void AddMenuItem(ContextMenuItem c, MenuItemPosition pos)
        {
            if (pos == MenuItemPosition.Top)
            {
                ControlView.AddFirst(c);
            }
            else //Add to the end of the list of existing controls
            {
                ControlView.Add(c);
            }
        }

        /// <summary>
        /// Returns null for a null input and for an unrecognised info type. A separator also yields
        /// null when no separator template could be created.
        /// </summary>
        private ContextMenuItem CreateMenuItem(CtxMenuInfo itemInfo)
        {
            if (itemInfo == null)
            {
                return null;
            }

            // Separators are tested before the other types, and CtxMenuItemInfo comes last. If a
            // derived info type also matches CtxMenuItemInfo, this order decides which item is
            // built.
            if (itemInfo is CtxMenuSeparatorInfo)
            {
                //Require pre-defined group element for separators
                if (mSeparator == null && System.Linq.Enumerable.First(Application.ControlManager.ControlContexts) != null)
                {
                    // The separator template is taken from the first control context once and
                    // cached, so every separator instance draws from the same definition. First
                    // throws if there are no control contexts.
                    mSeparator = System.Linq.Enumerable.First(Application.ControlManager.ControlContexts).ControlDefinitions.CreateRibbonControlSeparator();
                }

                if (mSeparator != null)
                {
                    ContextMenuItemSeparator menuItem = new ContextMenuItemSeparator(this, mSeparator);
                    menuItem.MenuItemPosition = MenuItemLocation.SingleLineSingleSeparator;
                    return menuItem;
                }
            }

            else if (itemInfo is CtxMenuDropDownItemInfo)
            {
                CtxMenuDropDownItemInfo ddItemInfo = itemInfo as CtxMenuDropDownItemInfo;
                FwMenuListItem item = new FwMenuListItem(this, ddItemInfo.mDropDownList);
                item.UniqueIdentifier = ddItemInfo.mId;
                item.Caption = ddItemInfo.Label;
                item.Icon = ddItemInfo.Icon;
                item.MenuItemPosition = MenuItemLocation.MultiLine;
                return item;
            }
            else if (itemInfo is CtxMenuDelItemInfo)
            {
                CtxMenuDelItemInfo deleteItemInfo = itemInfo as CtxMenuDelItemInfo;
                FwMenuDeleteButtonItem item = new FwMenuDeleteButtonItem(this);
                item.UniqueIdentifier = deleteItemInfo.mId;
                item.Caption = deleteItemInfo.Label;
                item.Icon = deleteItemInfo.Icon;
                item.MenuItemPosition = MenuItemLocation.MultiLine;
                return item;
            }
            else if (itemInfo is CtxMenuItemInfo)
            {
                CtxMenuItemInfo menuItemInfo = itemInfo as CtxMenuItemInfo;
                FwMenuItem item = new FwMenuItem(this);
                item.UniqueIdentifier = menuItemInfo.mId;
                item.Caption = menuItemInfo.Label;
                item.Icon = menuItemInfo.Icon;
                item.MenuItemPosition = MenuItemLocation.MultiLine;//default position
                return item;
            }

            return null;
        }

        /// <summary>
        /// Add an item to the menu.
        /// </summary>
        /// <param name="itemInfo">the menu item data to add</param>
        /// <param name="itemPosition">the placement of the menu item</param>
        protected virtual void AddItem(CtxMenuInfo itemInfo, MenuItemPosition itemPosition)
        {
            // A null item from CreateMenuItem is still passed on to AddMenuItem.
            ContextMenuItem item = CreateMenuItem(itemInfo);
            AddMenuItem(item, itemPosition);
        }

        /// <summary>
        /// This method sets the proper methodItemPosition for the context menu child items
        /// </summary>
        private void UpdateMenuItemPositions()
        {
            // Every item is cast to ContextMenuItem in this loop, so a control of any other type
            // in the view throws InvalidCastException.
            foreach (ContextMenuItem menuItem in ControlView)
            {               
                if (menuItem is ContextMenuItemSeparator)
                {
                    menuItem.MenuItemPosition = MenuItemLocation.SingleLineSingleSeparator;
                }
                else
                {
                    menuItem.MenuItemPosition = MenuItemLocation.MultiLine;
                }
            }

            //Set the proper border positions for the first and last elements in the menu 
            if (System.Linq.Enumerable.Count(ControlView) == 1)
            {
                (System.Linq.Enumerable.First(ControlView) as ContextMenuItem).MenuItemPosition = MenuItemLocation.SingleLineSingleBorder;
            }
            else if (System.Linq.Enumerable.Count(ControlView) > 1)
            {
                (System.Linq.Enumerable.First(ControlView) as ContextMenuItem).MenuItemPosition = MenuItemLocation.MultiLineTopBorder;
                (System.Linq.Enumerable.Last(ControlView) as ContextMenuItem).MenuItemPosition = MenuItemLocation.MultiLineBottomBorder;
            }
        }

        /// <summary>
        /// Remove the given menu item from the context menu.
        /// </summary>
        /// <param name="item">menu item to remove</param>
        public virtual void RemoveItem(Control item)
        {
            if (item != null && ControlView.Contains(item))
            {
                ControlView.Remove(item);

                UpdateMenuItemPositions();
                // Re-applying the current location relays and resizes the menu after the item
                // count changes.
                UpdatePosition(Bounds.Location);
            }
        }

        /// <summary>
        /// Remove all menu items from the context menu.
        /// </summary>
        public void RemoveAllItems()
        {
            ControlView.Clear();
            UpdateMenuItemPositions();
            UpdatePosition(Bounds.Location);
        }

        /// <summary>
        /// Append a menu item to a context menu identified by it's parent identifier, if no menu item
        /// is found the passed in item is not added.
        /// </summary>
        /// <param name="menuId">The parent identifier to match against. Will not match for the top level.</param>
        /// <param name="item">The new menu item to append.</param>
        public void AddMenuItem(string menuId, CtxMenuInfo item, MenuItemPosition itemPosition)
        {
            
            if (menuId != null && item != null)
            {
                // Matches this menu's own parent identifier first. On a match the item is added
                // here and the recursion stops, so the first matching submenu wins.
                if (ParentMenuItem != null && ParentMenuItem.UniqueIdentifier == menuId)
                {
                    AddItem(item, itemPosition);
                    UpdateMenuItemPositions();
                    UpdatePosition(Bounds.Location);
                    return;
                }

                // Otherwise searches depth-first through submenus of FwMenuItem entries only. If
                // no menu matches, nothing is added.
                foreach (Control ctrl in ControlView)
                {
                    FwMenuItem fwItem = ctrl as FwMenuItem;
                    if (fwItem != null)
                    {
                        if (fwItem.SubMenu != null)
                        {
                            if (fwItem.SubMenu is CtxMenuWindow)
                            {
                                (fwItem.SubMenu as CtxMenuWindow).AddMenuItem(menuId, item, itemPosition);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Override to add ribbon control separator control.
        /// </summary>
        /// <param name="ribbonControl"></param>
        /// <param name="headsUpDisplay"></param>
        /// <returns></returns>
        protected override ContextMenuItem CreateMenuItem(RibbonControl ribbonControl, HeadsUpDisplay headsUpDisplay)
        {
            //DefaultItem override - When this menu item is the default menu item and is active it should be called even 
            //if the submenu is shown or the default item is set.

            bool isDefault = false;
            // The item about to be created will sit at index Count(), so it becomes the default
            // when DefaultIndex equals that count. Example: DefaultIndex 2 with two existing
            // controls marks the third item.
            if (DefaultIndex == ControlView.Count())
            {
                isDefault = true;
            }

            ContextMenuItem ctxItem = null;
            if (ribbonControl is RibbonControlComboBox)
            {
                ctxItem = base.CreateMenuItem(ribbonControl, headsUpDisplay);
            }
            else if (ribbonControl is RibbonControlListButton)
            {
                ctxItem = new CtxMenuItemListButton(headsUpDisplay, ribbonControl as RibbonControlListButton);
            }
            else if (ribbonControl is RibbonControlSeperator)
            {
                ctxItem = new CtxMenuSeparatorItem(headsUpDisplay, ribbonControl as RibbonControlSeperator);
            }
            else if (ribbonControl is RibbonControlButton)
            {
                // Buttons whose Description is exactly "Checked" are built as check items; every
                // other button is built as a plain item.
                if ((ribbonControl as RibbonControlButton).Description == "Checked")
                {
                    ctxItem = new CtxMenuCheckedButton(headsUpDisplay, ribbonControl as RibbonControlButton, isDefault);
                }
                else
                {
                    ctxItem = new CtxMenuItemButton(headsUpDisplay, ribbonControl as RibbonControlButton, isDefault);
                }

            }
            // Keeps the visible row limit one above the current count, so the new item is never
            // clipped into scrolling.
            ControlView.MaximumVisibleRows = ControlView.Count() + 1;
            return ctxItem;
        }

        #region Events
        public event CtxMenuHandler OnCtxMenuItemClicked;
        #endregion
        #region Internal
        /// <summary>
        /// Raises the click on this menu, then walks up through parent context menus so every
        /// ancestor menu's subscribers also see it. The walk stops at the first parent that is not
        /// a CtxMenuWindow.
        /// </summary>
        internal void FireItemClickedEvent(object sender)
        {
            if (OnCtxMenuItemClicked != null)
            {
                OnCtxMenuItemClicked(sender);
            }

            if (ParentMenuItem != null && ParentMenuItem.HeadsUpDisplay != null)
            {
                CtxMenuWindow pWindow = ParentMenuItem.HeadsUpDisplay as CtxMenuWindow;
                if (pWindow != null)
                {
                    pWindow.FireItemClickedEvent(sender);
                }
            }
        }
        #endregion
    }
}
