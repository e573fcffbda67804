namespace Autodesk.Catalyst.Components.MaterialSelector
{
    using System.Collections.Generic;
    using System.Drawing;
    using Autodesk.Catalyst.Components.Controls.Objects;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.Interfaces.Storage;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Components.OverlayControls.Windows;
    using Display.Common;
    using Display.Geometry;

    /// <summary>
    /// The Context Menu Item List Button used in the RibbonPalette.
    /// Overridden to use the specialised CtxMenuWindow for proper behaviour
    /// </summary>
    internal class CtxMenuItemListButton : Autodesk.Catalyst.Components.OverlayControls.Controls.ContextMenuItemListButton
    {
        /// <summary>
        /// The first item in the sub-menu is the default that a click on the button forwards to.
        /// </summary>
        private const int DefaultItemIndex = 0;

        /// <summary>
        /// Constructs a ContextMenuItem object
        /// </summary>
        /// <param name="headsUpDisplay">The parent HeadsUpDisplay of this ContextMenuItem</param>
        /// <param name="ribbonControlButton">The RibbonControlListButton that this ContextMenuItem is wrapping</param>
        public CtxMenuItemListButton(HeadsUpDisplay headsUpDisplay, RibbonControlListButton ribbonControlButton)
            : base(headsUpDisplay, ribbonControlButton)
        {
            if (this.Icon == null)
            {
                this.Icon = Plugin.Statics.ContextMenuEmptyIcon;
            }
        }

        /// <summary>
        /// Draw the ContextMenuItem into the given context.
        /// </summary>
        /// <param name="context">The context to draw the item into.</param>
        public override void Draw(Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplayDrawContext context)
        {
            // The icon may be cleared after construction, so the placeholder is put back before
            // every draw.
            if (this.Icon == null)
            {
                this.Icon = Plugin.Statics.ContextMenuEmptyIcon;
            }

            base.Draw(context);
        }

        /// <summary>
        /// Callback for when the menu is clicked.
        /// </summary>
        /// <param name="pathToObject">The path to the menu that has been clicked.</param>
        public override void OnClick(PathedObject pathToObject)
        {
            // forward the call to the default item
            var defaultItem = ((CtxMenuWindow)SubMenu).DefaultItem;
            if (null != defaultItem)
            {
                // Clicking the split button runs its default entry instead of the button's own
                // base click; with no default item nothing happens.
                defaultItem.OnClick(pathToObject);
            }
        }

        /// <summary>
        /// Creates the sub menu.
        /// </summary>
        /// <returns>Returns the created submenu.</returns>
        public override Autodesk.Catalyst.Components.OverlayControls.Windows.MenuWindow CreateSubMenu()
        {
            Point location = Extents.Location;
            location.Offset(Extents.Width, 0);
            // The sub-menu is built fresh each time and placed against the button's right edge.
            CtxMenuWindow menu = new CtxMenuWindow(location, HeadsUpDisplay.Window);
            menu.Parent = HeadsUpDisplay;
            menu.ParentMenuItem = this;
            menu.KnockOut = true;
            menu.Frame.Layout = FrameLayout.None;
            FrameBannerNone banner = new FrameBannerNone(menu.Frame);
            menu.Banner = banner;

            //we default to the default item - index 0
            menu.DefaultIndex = DefaultItemIndex;

            //create the buttons based on the ribbon controls
            menu.SetRibbonControls(this.RibbonControls);

            return menu;
        }
    }
}
