/*
 * Context-menu item button that reports a click only when it is the display's active item.
 */
using Size = System.Drawing.Size;

using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls;

namespace Autodesk.Catalyst.Freeway.Components.Browser.CtxMenu
{
    class BrowserCtxMenuItemButton : FwCtxMenuItemButton
    {
        public BrowserCtxMenuItemButton(HeadsUpDisplay headsUpDisplay, RibbonControlButton ribbonControlButton, bool bDefault)
            : base(headsUpDisplay, ribbonControlButton, bDefault)
        {
        }

        public override void OnClick(Autodesk.Catalyst.Components.Core.Utility.PathedObject pathToObject)
        {
            // Clicks on a button that is not the HeadsUpDisplay's ActiveItem are dropped without
            // calling FireItemClickedEvent.
            if (HeadsUpDisplay.ActiveItem == this)
            {
                FireItemClickedEvent(this);
            }
        }
    }

}
