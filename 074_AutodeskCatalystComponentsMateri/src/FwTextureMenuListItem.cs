using Autodesk.Catalyst.Components.OverlayControls.Controls;
namespace Autodesk.Catalyst.Components.MaterialSelector
{
    using System.Collections.Generic;
    using System.Drawing;
    using Autodesk.Catalyst.Components.Core.Math;
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Display.Geometry;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.OverlayControls.Windows;

    /// <summary>
    /// Specialised MenuWindow item that overrides the bloom behviour
    /// </summary>
    public class FwTextureMenuListItem : FwMenuListItem
    {
        /// <summary>
        /// Constructs a FwMenuListItem
        /// </summary>
        /// <param name="headsUpDisplay">The parent HeadsUpDisplay that the item is being added to</param>
        /// <param name="items">The items to populate the submenu with</param>
        public FwTextureMenuListItem(HeadsUpDisplay headsUpDisplay, List<CtxMenuInfo> items)
            : base(headsUpDisplay, items) 
        {            
        }

        /// <summary>
        /// Creates a sub menu window based on the location.
        /// </summary>
        /// <param name="location">The location for the menu window to be created at</param>
        /// <returns>Returns the created menu window.</returns>
        protected override MenuWindow CreateSubMenuWindow(Point location)
        {
            // Texture sub-menus are TextureMenu windows, which handle texture items themselves and
            // close once one is chosen.
            TextureMenu result = new TextureMenu(location, HeadsUpDisplay.Window);
            // Uniform packing gives every texture entry the same cell size.
            result.ControlView.Layout = ControlViewLayout.PackingUniform;

            return result;
        }
    }
}
