/*
 * Gives a context-menu button a check mark that reflects and toggles a checked state. The
 * CheckState setter picks the matching check icon. Before the base paints backgrounds, the state
 * is refreshed from the linked ribbon button's IsChecked flag. A click advances the state, then
 * passes the new state to the menu manager's item-checked event, and only then runs the base click
 * handling. When no icon is set, the empty icon is used so that checked and unchecked rows stay
 * aligned.
 */
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Plugin;

namespace Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Controls
{
    public class FwCtxMenuCheckedButton : FwCtxMenuItemButton
    {
        /// <summary>
        /// Backing field for CheckState; written only through the setter, so the icon always
        /// matches it.
        /// </summary>
        CheckState mCheckState;

        public FwCtxMenuCheckedButton(HeadsUpDisplay headsUpDisplay, RibbonControlButton ribbonControlButton, bool bDefault)
            : base(headsUpDisplay, ribbonControlButton, bDefault)
        {
            if (this.Icon == null)
            {
                this.Icon = Statics.ContextMenuEmptyIcon;
            }
        }

        public CheckState CheckState
        {
            get { return mCheckState; }
            // Protected, so only this class and subclasses change the state; each assignment swaps
            // the icon at once.
            protected set
            {
                mCheckState = value;
                if (mCheckState == CheckState.Checked)
                {
                    this.Icon = Statics.ContextMenuChecked;
                }
                else if (mCheckState == CheckState.Indeterminate)
                {
                    this.Icon = Statics.ContextMenuIndeterminate;
                }
                else
                {
                    this.Icon = Statics.ContextMenuUnchecked;
                }
            }
        }

        protected override void SetBackGroundImages()
        {
            //If we have a RCB then we will change the image and message
            //based on IsChecked property
            if (RibbonControlButton != null)
            {
                // A ribbon button has only a boolean flag, so this path never produces
                // Indeterminate.
                CheckState = (RibbonControlButton.IsChecked) ? CheckState.Checked : CheckState.Unchecked;
            }

            base.SetBackGroundImages();
        }

        /// <summary>
        /// Clicks move Checked to Unchecked and Unchecked to Checked; Indeterminate is assigned
        /// back to itself and stays put.
        /// </summary>
        public override void OnClick(PathedObject pathToObject)
        {
            //Switch states then call the event handler
            if (CheckState == CheckState.Checked)
                CheckState = CheckState.Unchecked;
            else if (mCheckState == CheckState.Indeterminate)
                CheckState = CheckState.Indeterminate;
            else
                CheckState = CheckState.Checked;

            // The event gets the state after the toggle, before the base click handling runs.
            CtxMenuManager.FireItemCheckedEvent(RibbonControlButton, mCheckState);
            base.OnClick(pathToObject);
        }

        public override void Draw(HeadsUpDisplayDrawContext context)
        {
            //Make sure all checkmarks are aligned with empty icon
            if (this.Icon == null)
            {
                this.Icon = Statics.ContextMenuEmptyIcon;
            }
            base.Draw(context);
        }
    }
}
