// Stand-in for the framework's overlay controls: a menu entry made from a ribbon list button; its
// submenu lists the button's items.
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class ContextMenuItemListButton : ContextMenuItemButton
    {
        public ContextMenuItemListButton(HeadsUpDisplay headsUpDisplay, RibbonControlListButton ribbonControlListButton)
            : base(headsUpDisplay, ribbonControlListButton)
        {
            RibbonControls = ribbonControlListButton.Items;
        }

        public RibbonControls RibbonControls { get; private set; }

        public override bool HasSubMenu
        {
            get { return RibbonControls != null && RibbonControls.Count > 0; }
        }
    }
}
