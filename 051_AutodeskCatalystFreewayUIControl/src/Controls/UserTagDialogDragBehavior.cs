/*
 * Drag behavior for the tag dialogs. While active, it refuses area selection in the application,
 * and it ignores mouse presses that land on an item of a different heads-up display. Begin
 * attaches two selection query handlers before starting the base drag, and End detaches them
 * before ending it, so the two calls must come in pairs or the handlers stay attached.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Objects;

    public class UserTagDialogDragBehavior : HeadsUpDisplayDragUsingMouseButtonBehavior
    {
        public UserTagDialogDragBehavior(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay) { }
        
        public override void Begin()
        {
            SelectionEvents selectionEvents = HeadsUpDisplay.Application.EventManager.SelectionEvents;
            selectionEvents.OnSelectionEventSelectAreaSelectionPermitted += new SelectionEventQueryContextHandler(OnSelectionEventSelectAreaSelectionPermitted);
            selectionEvents.OnSelectionEventSelectAreaPermitted += new SelectAreaEventQueryContextHandler(OnSelectionEventSelectAreaPermitted);

            base.Begin();
        }

        public override void End()
        {
            SelectionEvents selectionEvents = HeadsUpDisplay.Application.EventManager.SelectionEvents;
            // Removing works with new delegates because delegates for the same method and target
            // compare equal.
            selectionEvents.OnSelectionEventSelectAreaSelectionPermitted -= new SelectionEventQueryContextHandler(OnSelectionEventSelectAreaSelectionPermitted);
            selectionEvents.OnSelectionEventSelectAreaPermitted -= new SelectAreaEventQueryContextHandler(OnSelectionEventSelectAreaPermitted);

            base.End();
        }

        public virtual void OnSelectionEventSelectAreaSelectionPermitted(SelectionEventQueryContext context)
        {
            // Both queries are answered with not permitted for as long as the handlers are
            // attached.
            context.IsPermitted = false;
        }

        public virtual void OnSelectionEventSelectAreaPermitted(SelectAreaEventQueryContext context)
        {
            context.IsPermitted = false;
        }

        protected override void mouseEvents_OnMouseEventDown(MouseEventContext context)
        {
            // When the current selection is a heads-up item owned by another display, the press is
            // dropped and this dialog does not start a drag; every other case, including having no
            // such selection, goes to the base handler.
            if (HeadsUpDisplay.Application.EventManager.SelectionEvents.ActiveSelection is HeadsUpDisplaySelection)
			{
                HeadsUpDisplaySelection hudHeadsUpDisplaySelection = HeadsUpDisplay.Application.EventManager.SelectionEvents.ActiveSelection as HeadsUpDisplaySelection;
                if (hudHeadsUpDisplaySelection.PathedObject != null)
                {
                    if (hudHeadsUpDisplaySelection.PathedObject.Object != null && hudHeadsUpDisplaySelection.PathedObject.Object is HeadsUpDisplayItem)
                    {
                        var clickedItem = hudHeadsUpDisplaySelection.PathedObject.Object as HeadsUpDisplayItem;

                        if (clickedItem.HeadsUpDisplay != HeadsUpDisplay)
                        {
                            return;
                        }
                    }
                }
			}
            
            base.mouseEvents_OnMouseEventDown(context);
        }
    }  
}
