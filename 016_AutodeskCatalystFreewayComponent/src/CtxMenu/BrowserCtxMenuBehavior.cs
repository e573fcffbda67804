/*
 * Heads-up-display behavior that blocks drag and drop in the selection events while the browser
 * context menu is showing. Begin hooks the drag-permitted query and End unhooks it, so the two
 * calls should be paired.
 */
using Size = System.Drawing.Size;

using Autodesk.Catalyst.Components.Controls.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Model;


namespace Autodesk.Catalyst.Freeway.Components.Browser.CtxMenu
{
    class BrowserCtxMenuBehavior : Autodesk.Catalyst.Components.Framework.Objects.HeadsUpDisplayBehavior
    {
        public BrowserCtxMenuBehavior(HeadsUpDisplay headsUpDisplay) : base(headsUpDisplay)
        {
        }

        public override void Begin()
        {
            //Disable drag and drop while the context menu is on screen.
            HeadsUpDisplay.Application.EventManager.SelectionEvents.OnSelectionEventDragPermitted +=
                         new DragEventQueryContextHandler(SelectionEvents_OnSelectionEventDragPermitted);
        }

        /// <summary>
        /// Removing a new delegate instance works because delegates compare equal by target and
        /// method; each End removes one subscription added by Begin.
        /// </summary>
        public override void End()
        {
            //Re-enable drag and drop. 
            HeadsUpDisplay.Application.EventManager.SelectionEvents.OnSelectionEventDragPermitted -=
                         new DragEventQueryContextHandler(SelectionEvents_OnSelectionEventDragPermitted);
        }

        //Called when users press fingers on graphics and Select Event fires.
        private void SelectionEvents_OnSelectionEventDragPermitted(DragEventQueryContext context)
        {
            if (context != null)
            {
                // The handler stays subscribed for the whole time between Begin and End, so it
                // first checks that the menu is actually showing before vetoing the drag; a null
                // context is ignored.
                if (HeadsUpDisplay.IsShowing())
                {
                    context.IsPermitted = false;
                    HeadsUpDisplay.Application.EventManager.SelectionEvents.DisableDrag();
                }
            }
        }
    }

}
