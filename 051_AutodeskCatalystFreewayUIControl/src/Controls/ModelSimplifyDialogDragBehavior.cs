/*
 * Lets a HUD dialog be dragged with the mouse while blocking area selection in the model for as
 * long as the behavior runs. Begin subscribes two selection queries that always answer "not
 * permitted", and End removes them. Mouse-down is passed to the base drag handling only when the
 * pressed item is a frame banner bar or control view, or when the active selection is not a plain
 * HUD item.
 */
using System;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

    namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
    {
        public class ModelSimplifyDialogDragBehavior : HeadsUpDisplayDragUsingMouseButtonBehavior
        {
            public ModelSimplifyDialogDragBehavior(HeadsUpDisplay headsUpDisplay) : base(headsUpDisplay)
            {
            }

            public override void Begin()
            {
                SelectionEvents selectionEvents = HeadsUpDisplay.Application.EventManager.SelectionEvents;
                // Both handlers deny permission, so area selection is refused until End
                // unsubscribes them.
                selectionEvents.OnSelectionEventSelectAreaSelectionPermitted += OnSelectionEventSelectAreaSelectionPermitted;
                selectionEvents.OnSelectionEventSelectAreaPermitted += OnSelectionEventSelectAreaPermitted;
                base.Begin();
            }

            public override void End()
            {
                // Unsubscribed before base.End, the reverse of the order in Begin.
                SelectionEvents selectionEvents = HeadsUpDisplay.Application.EventManager.SelectionEvents;
                selectionEvents.OnSelectionEventSelectAreaSelectionPermitted -= OnSelectionEventSelectAreaSelectionPermitted;
                selectionEvents.OnSelectionEventSelectAreaPermitted -= OnSelectionEventSelectAreaPermitted;
                base.End();
            }

            public virtual void OnSelectionEventSelectAreaSelectionPermitted(SelectionEventQueryContext context)
            {
                context.IsPermitted = false;
            }

            public virtual void OnSelectionEventSelectAreaPermitted(SelectAreaEventQueryContext context)
            {
                context.IsPermitted = false;
            }

            protected override void mouseEvents_OnMouseEventDown(MouseEventContext context)
            {
                if (HeadsUpDisplay.Application.EventManager.SelectionEvents.ActiveSelection is HeadsUpDisplaySelection)
                {
                    var hudSelection = HeadsUpDisplay.Application.EventManager.SelectionEvents.ActiveSelection as HeadsUpDisplaySelection;

                    if (hudSelection.PathedObject != null && hudSelection.PathedObject.Object != null && hudSelection.PathedObject.Object is HeadsUpDisplayItem)
                    {
                        var hudItem = hudSelection.PathedObject.Object as HeadsUpDisplayItem;
                        // Any other HUD item, such as a button inside the dialog, swallows the
                        // press so it is not handled as a drag. The banner bar and control view
                        // fall through to the base handler.
                        if (hudItem as FrameBannerDialogBar == null && hudItem as Autodesk.Catalyst.Components.OverlayControls.Controls.ControlView == null && hudItem != null)
                        {
                            return;
                        }        
                    }
                }

                base.mouseEvents_OnMouseEventDown(context);
            }
        }
    }
