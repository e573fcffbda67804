/*
 * Context-menu checked button whose click toggles between Checked and Unchecked and then raises
 * the item-clicked event.
 */
using Size = System.Drawing.Size;

using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Objects;
using CheckState = System.Windows.Forms.CheckState;
using Autodesk.Catalyst.Components.Model;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls;

namespace Autodesk.Catalyst.Freeway.Components.Browser.CtxMenu
{
    class BrowserCtxMenuCheckedButton : FwCtxMenuCheckedButton
    {
        public BrowserCtxMenuCheckedButton(HeadsUpDisplay headsUpDisplay, RibbonControlButton ribbonControlButton, bool bDefault)
            : base(headsUpDisplay, ribbonControlButton, bDefault)
        {
        }

        public override void OnClick(Autodesk.Catalyst.Components.Core.Utility.PathedObject pathToObject)
        {
            // The event is raised after the state has changed, so listeners always read the new
            // value.
            if (this.CheckState == CheckState.Checked)
            {
                this.CheckState = CheckState.Unchecked;
            }
            else if (this.CheckState == CheckState.Indeterminate)
            {
                // Indeterminate is reassigned unchanged, so a click never clears it, yet the click
                // event below is still fired.
                this.CheckState = CheckState.Indeterminate;
            }
            else
            {
                this.CheckState = CheckState.Checked;
            }

            FireItemClickedEvent(this);
        }
    }

}
