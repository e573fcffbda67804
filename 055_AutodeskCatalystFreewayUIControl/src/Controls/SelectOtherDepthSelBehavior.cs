using System.Windows.Forms;

using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;
using Autodesk.Catalyst.Components.OverlayControls.Menus;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    /// <summary>
    /// Picking in depth from the keyboard while the glyph's fly-out is open: the arrow keys step the
    /// highlighted entry down and up the list, Enter picks it as a click on it would.
    /// </summary>
    public class SelectOtherDepthSelBehavior : HeadsUpDisplayBehavior
    {
        private int mIndex = -1;

        public SelectOtherDepthSelBehavior(SelOtherGlyph glyph)
            : base(glyph)
        {
        }

        public override void Begin()
        {
            mIndex = -1;
            HeadsUpDisplay.Application.EventManager.KeyboardEvents.OnKeyboardEventKeyDown += KeyboardEvents_OnKeyboardEventKeyDown;
        }

        public override void End()
        {
            HeadsUpDisplay.Application.EventManager.KeyboardEvents.OnKeyboardEventKeyDown -= KeyboardEvents_OnKeyboardEventKeyDown;
        }

        private void KeyboardEvents_OnKeyboardEventKeyDown(KeyboardEventContext context)
        {
            ISelectOtherMenu menu = GetOpenMenu();
            if (menu == null || menu.Items.Count == 0)
            {
                return;
            }
            Keys key = context.KeyEventArgs.KeyCode;
            if (key == Keys.Down || key == Keys.Up)
            {
                mIndex = key == Keys.Down ? System.Math.Min(mIndex + 1, menu.Items.Count - 1) : System.Math.Max(mIndex - 1, 0);
                menu.HighlightItem(mIndex);
                context.Handled = true;
            }
            else if (key == Keys.Enter && menu.Items.GetItem(mIndex) != null)
            {
                // The entry is offered to the selection as a click on it is; the glyph takes it.
                StripMenuItem item = menu.Items.GetItem(mIndex);
                context.Handled = true;
                HeadsUpDisplay.Application.EventManager.SelectionEvents.FireSelectPermitted(
                    new SelectionEventQueryContext(HeadsUpDisplay.Application, HeadsUpDisplay.Document, new Selection(new PathedObject(item))));
            }
        }

        /// <summary>
        /// The glyph's fly-out, when it is open over the window.
        /// </summary>
        private ISelectOtherMenu GetOpenMenu()
        {
            if (HeadsUpDisplay.Window != null)
            {
                foreach (HeadsUpDisplay headsUpDisplay in HeadsUpDisplay.Window.HeadsUpDisplays)
                {
                    if (headsUpDisplay.Parent == HeadsUpDisplay && headsUpDisplay is ISelectOtherMenu)
                    {
                        return headsUpDisplay as ISelectOtherMenu;
                    }
                }
            }
            return null;
        }
    }
}
