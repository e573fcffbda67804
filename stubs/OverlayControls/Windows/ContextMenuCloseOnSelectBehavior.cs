// Stand-in for the framework's overlay controls: hides a menu once one of its entries (one with no
// submenu) is selected.
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.OverlayControls.Controls;

namespace Autodesk.Catalyst.Components.OverlayControls.Windows
{
    public class ContextMenuCloseOnSelectBehavior : HeadsUpDisplayBehavior
    {
        public ContextMenuCloseOnSelectBehavior(MenuWindow menuWindow)
            : base(menuWindow)
        {
        }

        public override void Begin()
        {
            HeadsUpDisplay.Application.EventManager.SelectionEvents.OnSelectionEventSelect += OnSelect;
        }

        public override void End()
        {
            HeadsUpDisplay.Application.EventManager.SelectionEvents.OnSelectionEventSelect -= OnSelect;
        }

        private void OnSelect(SelectionEventContext context)
        {
            ContextMenuItem item = context.Selection == null || context.Selection.Empty ? null : context.Selection.PathedObject.Object as ContextMenuItem;
            if (item != null && item.HeadsUpDisplay == HeadsUpDisplay && !item.HasSubMenu)
                HeadsUpDisplay.Window.MessageQueue.Add(new Framework.Messages.CloseHeadsUpDisplay(HeadsUpDisplay));
        }
    }
}
