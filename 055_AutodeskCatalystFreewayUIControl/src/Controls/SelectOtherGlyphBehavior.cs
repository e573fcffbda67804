using System.Windows.Forms;

using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Freeway.UI.Controls.SelectOther.Controls
{
    /// <summary>
    /// Escape closes the select-other glyph while it is shown.
    /// </summary>
    public class SelectOtherGlyphBehavior : HeadsUpDisplayBehavior
    {
        public SelectOtherGlyphBehavior(SelOtherGlyph glyph)
            : base(glyph)
        {
        }

        public override void Begin()
        {
            HeadsUpDisplay.Application.EventManager.KeyboardEvents.OnKeyboardEventKeyDown += KeyboardEvents_OnKeyboardEventKeyDown;
        }

        public override void End()
        {
            HeadsUpDisplay.Application.EventManager.KeyboardEvents.OnKeyboardEventKeyDown -= KeyboardEvents_OnKeyboardEventKeyDown;
        }

        private void KeyboardEvents_OnKeyboardEventKeyDown(KeyboardEventContext context)
        {
            if (context.KeyEventArgs.KeyCode == Keys.Escape)
            {
                context.Handled = true;
                HeadsUpDisplay.Hide();
            }
        }
    }
}
