/*
 * Implements the overlay context menu window: how it shows, hides, builds its items and tracks a
 * default item. Show attaches a composite behavior, which handles close-on-select and submenu
 * dismissal, and then adds the window to the host's heads-up displays. Hide first hides every
 * child submenu, then clears the parent item's highlight and removes the window. The mIsShowing
 * flag makes repeated Show or Hide calls do nothing. CreateMenuItem turns ribbon controls into the
 * matching item classes, and DefaultIndex marks which button is the default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls;
using Autodesk.Catalyst.Components.OverlayControls.Controls;
using Autodesk.Catalyst.Components.OverlayControls.Windows;
using Window = Autodesk.Catalyst.Components.Framework.Objects.Window;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Plugin;

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager
{
    public class CtxMenuWindow : MenuWindow
    {
        /// <summary>
        /// Pixel margin handed to the submenu dismiss behavior.
        /// </summary>
        const int DismissBuffer = 32;
        /// <summary>
        /// Buttons whose Description equals this text become checked buttons.
        /// </summary>
        const string CheckedDescription = "Checked";
        protected bool mIsShowing;
        
        public CtxMenuWindow(Point location, Window window)
            : this(new Rectangle(location.X, location.Y, 0, 0), window, MenuWindowLocationAnchor.BottomLeft)
        {
        }
        public CtxMenuWindow(Rectangle rectangle, Window window, MenuWindowLocationAnchor anchor)
            : base(rectangle, window, anchor)
        {
            var background = new FwFrameBackgroundContextMenu(this.Frame);
            background.UseDefaultWidth = false;
            this.Background = background;
        }

        public event CtxMenuHandler OnCtxMenuItemClicked;

        /// <summary>
        /// Left empty, so the base layout step does nothing for this window.
        /// </summary>
        protected override void Compose()
        {
            return;
        }

        public override HeadsUpDisplayItem GetHitItem(Point point)
        {
            return base.HitTest(point);
        }

        public override void Hide()
        {
            // Guards against removing a window that was never added or was already hidden.
            if (this.IsShowing())
            {
                // Runs before removal so that nested submenus close first; each submenu's own Hide
                // recurses into its children.
                this.HideSubMenus();

                //Cleanup
                if (this.ParentMenuItem != null)
                {
                    this.ParentMenuItem.Highlighted = false; //Highlight off
                    this.ParentMenuItem = null;
                }

                this.Window.HeadsUpDisplays.Remove(this);
                this.Document.Draw();
                mIsShowing = false;
            }
        }

        public void HideSubMenus()
        {
            var moveCtrls = this.ControlView;
            if (moveCtrls != null)
            {
                foreach (var ctrl in moveCtrls)
                {
                    var menuitem = ctrl as ContextMenuItem;
                    if (menuitem != null && menuitem.SubMenu!=null)
                    {
                        menuitem.SubMenu.Hide();
                    }
                }
            }
        }

        public override bool IsShowing()
        {
            return mIsShowing;
        }

        public override void Show(Rectangle additionalSafeArea)
        {
            // The extra safe area is ignored; this overload behaves like the plain Show.
            this.Show();
        }

        public override void Show()
        {
            //First we check to see if already showing
            if (this.IsShowing()) return;

            //We want the behavior to be set.
            this.Behavior = (HeadsUpDisplayBehavior)this.GetBehavior();

            //Now we want to start the behavior
            if (this.Behavior != null)
            {
                this.Behavior.Begin();
            }

            this.Window.HeadsUpDisplays.Add(this);
            mIsShowing = true;
            // Shows the window fully rather than partly.
            VisiblePortion = 1.0f;
            this.Document.Draw();
        }

        protected virtual HeadsUpDisplayCompositeBehavior GetBehavior()
        {

            var behaviorList = new HeadsUpDisplayCompositeBehavior(this);
            behaviorList.AddBehavior(new ContextMenuCloseOnSelectBehavior(this)); // AddInHandler this here cause we need to fire before other behaviors eat our events
            behaviorList.AddBehavior(new FwCtxSubMenuDismissBehavior(this, DismissBuffer));
            return behaviorList;
        }

        public FwCtxMenuItemButton DefaultItem
        {
            get
            {
                FwCtxMenuItemButton defaultItem = null;
                // Returns null when the index is negative or past the last control, or when that
                // control is not a button.
                if (ControlView.Count() > 0 && ControlView.Count() > DefaultIndex && DefaultIndex >= 0)
                {
                    if (ControlView.ElementAt(mDefaultItemIdx) is FwCtxMenuItemButton)
                    {
                        defaultItem = ControlView.ElementAt(mDefaultItemIdx) as FwCtxMenuItemButton;
                    }
                }
                return defaultItem;
            }
        }

        private int mDefaultItemIdx = -1;
        public int DefaultIndex
        {
            get { return mDefaultItemIdx; }
            // The setter marks any index from 0 up to the last control when it is a button.
            set
            {
                // Assigning the current value again does nothing. An index outside the controls is
                // stored, but no item is marked.
                if (value != mDefaultItemIdx)
                {
                    mDefaultItemIdx = value;

                    if (value < ControlView.Count() && value >= 0)
                    {
                        if (ControlView.ElementAt(mDefaultItemIdx) is FwCtxMenuItemButton)
                        {
                            var itemBtn = ControlView.ElementAt(mDefaultItemIdx) as FwCtxMenuItemButton;
                            itemBtn.IsDefault = true;
                        }
                    }
                }
            }
        }

        protected override ContextMenuItem CreateMenuItem(RibbonControl ribbonControl, HeadsUpDisplay headsUpDisplay)
        {
            // bDefault conditional will need to be copied from base.CreateMenuItem if it gets updated later (since there isn't an easy 
            // was to futz with the RibbonControls... so we just reimplement everything)
            bool bDefault = false;
            // True when the default index equals the number of controls already present. For
            // example, DefaultIndex 2 with two controls present marks this third item as default.
            if (DefaultIndex == ControlView.Count())
            {
                bDefault = true;
            }

            ContextMenuItem menuItem = null;

            // Control types are tested in this order, so a control that matches an earlier test
            // never reaches a later one. Types that match none of the tests yield null.
            if (ribbonControl is RibbonControlComboBox)
            {
                menuItem = base.CreateMenuItem(ribbonControl, headsUpDisplay);
            }
            else if (ribbonControl is RibbonControlListButton)
            {
                menuItem = new FwCtxMenuItemListButton(headsUpDisplay, ribbonControl as RibbonControlListButton);
            }
            else if (ribbonControl is RibbonControlSeperator)
            {
                menuItem = new FwCtxMenuSeparatorItem(headsUpDisplay, ribbonControl as RibbonControlSeperator);
            }
            else if (ribbonControl is RibbonControlButton)
            {
                //We want to check here if this button has a Description saying it's checked..
                if ((ribbonControl as RibbonControlButton).Description == CheckedDescription)
                {
                    menuItem = new FwCtxMenuCheckedButton(headsUpDisplay, ribbonControl as RibbonControlButton, bDefault);
                }
                else
                {
                    menuItem = new FwCtxMenuItemButton(headsUpDisplay, ribbonControl as RibbonControlButton, bDefault);
                }
            }

            // Allows one more row than the current count so the new item stays visible without
            // scrolling.
            this.ControlView.MaximumVisibleRows = this.ControlView.Count() + 1;

            return menuItem;
        }

        internal void FireItemClickedEvent(object sender)
        {
            // Skips the call when there are no subscribers, which would otherwise throw
            // NullReferenceException.
            if(OnCtxMenuItemClicked != null)
            {
                OnCtxMenuItemClicked(sender);
            }
        }
    }
}
