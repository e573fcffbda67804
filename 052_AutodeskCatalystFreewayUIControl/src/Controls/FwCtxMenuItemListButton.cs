/*
 * Context-menu entry that opens a submenu built from a list of ribbon controls, drawn with the
 * same position-and-state background images and placeholder icon as FwCtxMenuItemButton.
 * CreateSubMenu places a CtxMenuWindow just to the right of this entry, links it back to this
 * entry and its display, and fills it from RibbonControls with the first item as default. A click
 * on the entry itself is forwarded to that default item, so its command runs and the menu window's
 * item-clicked event fires as if that item had been clicked.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls
{
    using System;
    using System.Drawing;

    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Objects;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Components.OverlayControls.Windows;
    using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
    using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Plugin;

    internal class FwCtxMenuItemListButton : ContextMenuItemListButton
    {
        /// <summary>
        /// Index handed to each new submenu as its DefaultIndex, making the first entry of the list
        /// the default.
        /// </summary>
        private const int DefaultItemIndex = 0;
        public FwCtxMenuItemListButton(HeadsUpDisplay headsUpDisplay, RibbonControlListButton ribbonControlButton)
            : base(headsUpDisplay, ribbonControlButton)
        {
            // An entry without an icon gets the shared empty icon.
            if (Icon == null)
                Icon = Statics.ContextMenuEmptyIcon;
        }

        #region Method - Public
        #region Override
        /// <summary>
        /// Uses the same mapping as FwCtxMenuItemButton: Selected over Highlighted over normal,
        /// with unknown positions using the Middle images.
        /// </summary>
        protected override void SetBackGroundImages()
        {
            switch (MenuItemPosition)
            {
                case MenuItemLocation.Top:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemTopActive, Statics.ContextMenuItemTopActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemTopHL, Statics.ContextMenuItemTopHL, true);
                        else
                            SetImages(Statics.ContextMenuItemTopNormal, Statics.ContextMenuItemTopNormal, true);
                        break;
                    }
                case MenuItemLocation.Middle:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemMiddleActive, Statics.ContextMenuItemMiddleActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemMiddleHL, Statics.ContextMenuItemMiddleHL, true);
                        else
                            SetImages(Statics.ContextMenuItemMiddleNormal, Statics.ContextMenuItemMiddleNormal, true);
                        break;
                    }
                case MenuItemLocation.Bottom:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemBottomActive, Statics.ContextMenuItemBottomActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemBottomHL, Statics.ContextMenuItemBottomHL, true);
                        else
                            SetImages(Statics.ContextMenuItemBottomNormal, Statics.ContextMenuItemBottomNormal, true);
                        break;
                    }
                case MenuItemLocation.Single:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemSingleActive, Statics.ContextMenuItemSingleActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemSingleHL, Statics.ContextMenuItemSingleHL, true);
                        else
                            SetImages(Statics.ContextMenuItemSingleNormal, Statics.ContextMenuItemSingleNormal, true);
                        break;
                    }
                default:
                    {
                        if (Selected)
                            SetImages(Statics.ContextMenuItemMiddleActive, Statics.ContextMenuItemMiddleActive, true);
                        else if (Highlighted)
                            SetImages(Statics.ContextMenuItemMiddleHL, Statics.ContextMenuItemMiddleHL, true);
                        else
                            SetImages(Statics.ContextMenuItemMiddleNormal, Statics.ContextMenuItemMiddleNormal, true);
                        break;
                    }
            }
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            // Restores the placeholder if Icon was cleared since construction, before the base
            // draws it.
            if (Icon == null)
                Icon = Statics.ContextMenuEmptyIcon;
            base.Draw(context);
        }

        public override void OnClick(PathedObject pathToObject)
        {
            // SubMenu is cast with as, expecting the CtxMenuWindow that CreateSubMenu builds. The
            // base OnClick is not called, so the click acts only through the default item.
            FwCtxMenuItemButton btn = (this.SubMenu as CtxMenuWindow).DefaultItem;
            // With no default item the click is ignored.
            if (btn != null)
            {
                // Fire the event for the command.
                btn.OnClick(pathToObject);
            }
        }

        public override MenuWindow CreateSubMenu()
        {
            // The submenu opens at the right edge of this entry, level with its top. For extents
            // at (10, 40) with width 150, the point becomes (160, 40).
            Point subMenuPoint = Extents.Location;
            subMenuPoint.Offset(Extents.Width, 0);

            //submenu's parent = headsupdisplay of objectmenucontext's window is confusing.
            CtxMenuWindow subMenu = new CtxMenuWindow(subMenuPoint, HeadsUpDisplay.Window);
            // Parent and ParentMenuItem link the submenu back to this display and to this entry.
            subMenu.Parent = HeadsUpDisplay;
            subMenu.ParentMenuItem = this;
            subMenu.KnockOut = true;

            // The submenu frame is centered and gets FrameBannerNone as its banner.
            subMenu.Frame.Layout = FrameLayout.Centered;

            FrameBannerNone sm_FrameBanner = new FrameBannerNone(subMenu.Frame);
            subMenu.Banner = sm_FrameBanner;

            // DefaultIndex is assigned before SetRibbonControls fills the submenu from this
            // entry's RibbonControls.
            subMenu.DefaultIndex = DefaultItemIndex;

            subMenu.SetRibbonControls(RibbonControls);

            return subMenu;
        }

        #endregion OverRide
        #endregion
    }
}
