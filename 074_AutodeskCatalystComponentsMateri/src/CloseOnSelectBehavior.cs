namespace Autodesk.Catalyst.Components.MaterialSelector
{
    using Autodesk.Catalyst.Components.Core.Utility;
    using Autodesk.Catalyst.Components.Framework.Events;
    using Autodesk.Catalyst.Components.Framework.Messages;
    using Autodesk.Catalyst.Components.Framework.Objects;
    using Autodesk.Catalyst.Components.OverlayControls;
    using Autodesk.Catalyst.Components.OverlayControls.Controls;
    using Autodesk.Catalyst.Components.OverlayControls.Windows;

    /// <summary>
    /// A HeadsUpBehavior that closes the HUD when the selection is modified.
    /// </summary>
    public class CloseOnSelectBehavior : HeadsUpDisplayBehavior
    {
        /// <summary>
        /// Constructs a CloseOnSelectBehavior object.
        /// </summary>
        /// <param name="headsUpDisplay">The HUD the behavior is assigned to.</param>
        public CloseOnSelectBehavior(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        /// <summary>
        /// Called automatically when HUD is being attached. Attach event handler here.
        /// </summary>
        /// <see cref="HeadsUpDisplay.Show"/>
        /// <see cref="HeadsUpDisplay.Window"/>
        public override void Begin()
        {
            // Begin and End must subscribe and unsubscribe as a pair; a HUD shown twice without
            // End would get this handler twice and queue two close messages.
            SelectionEvents selection = HeadsUpDisplay.Application.EventManager.SelectionEvents;
            selection.OnSelectionEventSelect += new SelectionEventContextHandler(OnSelectionEventSelect);
        }

        /// <summary>
        /// Called automatically when HUD is being removed. Unattach event handler here.
        /// </summary>
        /// <see cref="HeadsUpDisplay.Show"/>
        /// <see cref="HeadsUpDisplay.Window"/>
        public override void End()
        {
            SelectionEvents selection = HeadsUpDisplay.Application.EventManager.SelectionEvents;
            // Removing a freshly built delegate works because delegates to the same method on the
            // same instance compare equal.
            selection.OnSelectionEventSelect -= new SelectionEventContextHandler(OnSelectionEventSelect);
        }

        /// <summary>
        /// Event handler that occurs when the selection has been modified. Stops the menu being closed if
        /// selecting a top level menu item, selecting one of the child menu items or items that aren't
        /// menu items, e.g. scroll up, scroll down
        /// </summary>
        /// <param name="context">The selection event context.</param>
        private void OnSelectionEventSelect(SelectionEventContext context)
        {
            // only react to context menu items being selected
            if (!(context.Selection.PathedObject.Object is ContextMenuItem))
            {
                // Selections of anything other than a context menu item leave the HUD open.
                return;
            }

            // Are we selecting the context menu opener (parent menu item)?
            if (HeadsUpDisplay is MenuWindow)
            {
                MenuWindow temp = HeadsUpDisplay as MenuWindow;
                // Selecting the item that opened this sub-menu only expands it, so the menu stays
                // open.
                if (temp.ParentMenuItem != null && !context.Selection.Empty && null != context.Selection.PathedObject && context.Selection.PathedObject.Object == temp.ParentMenuItem)
                {
                    return;
                }
            }

            FwMenuDeleteButtonItem deleteButton = context.Selection.PathedObject.Object as FwMenuDeleteButtonItem;

            // A delete button that has just performed its delete keeps the menu open so further
            // items can be removed.
            if (deleteButton != null && deleteButton.IsDeletePerformed)
            {
                return;
            }

            // A HUD that still has child HUDs open stays open; only the innermost menu closes
            // itself.
            bool hasChildren = HeadsUpDisplay.HasChildren();
            if (!hasChildren)
            {
                // The menu HUD isn't an actual child - so traverse up the siblings in the draw list
                // to finish parenting
                HeadsUpDisplay displayCurrent = HeadsUpDisplay;
                // Walks up through MenuWindow parents to the top of the chain, then detaches that
                // top HUD from its non-menu parent.
                while (null != displayCurrent)
                {
                    if (displayCurrent.Parent is MenuWindow)
                    {
                        displayCurrent = displayCurrent.Parent;
                    }
                    else
                    {
                        displayCurrent.Parent = null;
                        break;
                    }
                }

                // close this HUD
                CloseHeadsUpDisplay closeHUD = new CloseHeadsUpDisplay(HeadsUpDisplay);
                // Closing is queued rather than done at once, so the HUD is not removed while the
                // selection event is still being dispatched.
                HeadsUpDisplay.Window.MessageQueue.Add(closeHUD);
            }
        }
    }
}
