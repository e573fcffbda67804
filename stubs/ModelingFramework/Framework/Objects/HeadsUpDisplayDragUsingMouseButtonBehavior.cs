// Stand-in for the modelling framework: moves a heads-up display with the mouse while a drag that
// started on its grip item goes on.
using System.Drawing;
using Autodesk.Catalyst.Components.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class HeadsUpDisplayDragUsingMouseButtonBehavior : HeadsUpDisplayBehavior
    {
        private Point? mLastLocation;

        public HeadsUpDisplayDragUsingMouseButtonBehavior(HeadsUpDisplay headsUpDisplay)
            : base(headsUpDisplay)
        {
        }

        /// <summary>The item a drag must start on; any item of the display when null.</summary>
        public HeadsUpDisplayItem GripItem { get; set; }

        public override void Begin()
        {
            SelectionEvents events = HeadsUpDisplay.Application.EventManager.SelectionEvents;
            events.OnSelectionEventDragBegin += OnDragBegin;
            events.OnSelectionEventDragMove += OnDragMove;
            events.OnSelectionEventDragEnd += OnDragEnd;
            HeadsUpDisplay.Application.EventManager.MouseEvents.OnMouseEventDown += mouseEvents_OnMouseEventDown;
        }

        public override void End()
        {
            SelectionEvents events = HeadsUpDisplay.Application.EventManager.SelectionEvents;
            events.OnSelectionEventDragBegin -= OnDragBegin;
            events.OnSelectionEventDragMove -= OnDragMove;
            events.OnSelectionEventDragEnd -= OnDragEnd;
            HeadsUpDisplay.Application.EventManager.MouseEvents.OnMouseEventDown -= mouseEvents_OnMouseEventDown;
            mLastLocation = null;
        }

        /// <summary>A press on the display's grip item (or any of its items) starts the drag.</summary>
        protected virtual void mouseEvents_OnMouseEventDown(MouseEventContext context)
        {
            HeadsUpDisplaySelection selection = HeadsUpDisplay.Application.EventManager.SelectionEvents.ActiveSelection as HeadsUpDisplaySelection;
            HeadsUpDisplayItem item = selection != null && selection.PathedObject != null ? selection.PathedObject.Object as HeadsUpDisplayItem : null;
            if (item != null && item.HeadsUpDisplay == HeadsUpDisplay && (GripItem == null || item == GripItem))
                mLastLocation = context.MouseEventArgs.Location;
        }

        private void OnDragBegin(DragEventContext context)
        {
            if (context.Handled || context.Selection == null || context.Selection.Empty)
                return;
            HeadsUpDisplayItem item = context.Selection.PathedObject.Object as HeadsUpDisplayItem;
            if (item != null && item.HeadsUpDisplay == HeadsUpDisplay && (GripItem == null || item == GripItem))
            {
                mLastLocation = context.MouseEventContext.MouseEventArgs.Location;
                context.Handled = true;
            }
        }

        private void OnDragMove(DragEventContext context)
        {
            if (!mLastLocation.HasValue)
                return;
            Point location = context.MouseEventContext.MouseEventArgs.Location;
            Rectangle bounds = HeadsUpDisplay.Bounds;
            bounds.Offset(location.X - mLastLocation.Value.X, location.Y - mLastLocation.Value.Y);
            HeadsUpDisplay.Bounds = bounds;
            mLastLocation = location;
            context.Handled = true;
        }

        private void OnDragEnd(DragEventEndContext context)
        {
            mLastLocation = null;
        }
    }
}
