// Stand-in for the framework's overlay controls: a menu entry made from a ribbon button; clicking it
// runs the button's command.
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Controls
{
    public class ContextMenuItemButton : ContextMenuItem
    {
        public ContextMenuItemButton(HeadsUpDisplay headsUpDisplay, RibbonControlButton ribbonControlButton)
            : base(headsUpDisplay, ribbonControlButton)
        {
            RibbonControlButton = ribbonControlButton;
            SetBackGroundImages();
            Caption = ribbonControlButton.Text;
        }

        public RibbonControlButton RibbonControlButton { get; private set; }

        /// <summary>Sets the entry's look from the button's state.</summary>
        protected virtual void SetBackGroundImages()
        {
        }
    }
}
