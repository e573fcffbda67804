// Stand-in for the framework's overlay controls: hides a menu on a left click outside it.
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public class ContextMenuCloseOnLMBCBehavior : HeadsUpDisplayBehavior
    {
        public ContextMenuCloseOnLMBCBehavior(MenuWindow menuWindow)
            : base(menuWindow)
        {
        }

        public override void Begin()
        {
            HeadsUpDisplay.Application.EventManager.MouseEvents.OnMouseEventClick += OnClick;
        }

        public override void End()
        {
            HeadsUpDisplay.Application.EventManager.MouseEvents.OnMouseEventClick -= OnClick;
        }

        private void OnClick(MouseEventContext context)
        {
            if (context.MouseEventArgs.Button == MouseButtons.Left && !HeadsUpDisplay.Bounds.Contains(context.MouseEventArgs.Location))
                HeadsUpDisplay.Hide();
        }
    }
}
