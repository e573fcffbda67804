// Stand-in for the modelling framework: the selection events of the application, its second half: the
// active selection, the selection and drag events and the questions whether a pick, highlight, area
// selection or drag may be made. The host fires them, each to its listeners in the order they were added.
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public partial class SelectionEvents
    {
        private DragEventContextHandler mDragBegin;
        private DragEventQueryContextHandler mDragPermitted;
        private DragEventContextHandler mDragMove;
        private DragEventEndContextHandler mDragEnd;
        private SelectionEventContextHandler mSelect;
        private SelectionEventQueryContextHandler mSelectPermitted;
        private SelectionEventQueryContextHandler mPreSelectPermitted;
        private SelectionEventQueryContextHandler mUnPreSelectPermitted;
        private SelectAreaEventQueryContextHandler mSelectAreaPermitted;

        /// <summary>The selection the pointer is working on (the last one fired), or null.</summary>
        public Selection ActiveSelection { get; set; }

        /// <summary>Forgets the active selection.</summary>
        public void Clear()
        {
            ActiveSelection = null;
        }

        public event DragEventContextHandler OnSelectionEventDragBegin
        {
            add { mDragBegin = (DragEventContextHandler)IncrementListeners(mDragBegin, value); }
            remove { mDragBegin = (DragEventContextHandler)DecrementListeners(mDragBegin, value); }
        }

        public void FireDragBegin(DragEventContext context)
        {
            ActiveSelection = context.Selection;
            if (mDragBegin != null && Enabled)
                mDragBegin(context);
        }

        public event DragEventQueryContextHandler OnSelectionEventDragPermitted
        {
            add { mDragPermitted = (DragEventQueryContextHandler)IncrementListeners(mDragPermitted, value); }
            remove { mDragPermitted = (DragEventQueryContextHandler)DecrementListeners(mDragPermitted, value); }
        }

        public void FireDragPermitted(DragEventQueryContext context)
        {
            ActiveSelection = context.Selection;
            if (mDragPermitted != null && Enabled)
                mDragPermitted(context);
        }

        public event DragEventContextHandler OnSelectionEventDragMove
        {
            add { mDragMove = (DragEventContextHandler)IncrementListeners(mDragMove, value); }
            remove { mDragMove = (DragEventContextHandler)DecrementListeners(mDragMove, value); }
        }

        public void FireDragMove(DragEventContext context)
        {
            ActiveSelection = context.Selection;
            if (mDragMove != null && Enabled)
                mDragMove(context);
        }

        public event DragEventEndContextHandler OnSelectionEventDragEnd
        {
            add { mDragEnd = (DragEventEndContextHandler)IncrementListeners(mDragEnd, value); }
            remove { mDragEnd = (DragEventEndContextHandler)DecrementListeners(mDragEnd, value); }
        }

        public void FireDragEnd(DragEventEndContext context)
        {
            ActiveSelection = context.Selection;
            if (mDragEnd != null && Enabled)
                mDragEnd(context);
        }

        public event SelectionEventContextHandler OnSelectionEventSelect
        {
            add { mSelect = (SelectionEventContextHandler)IncrementListeners(mSelect, value); }
            remove { mSelect = (SelectionEventContextHandler)DecrementListeners(mSelect, value); }
        }

        public void FireSelect(SelectionEventContext context)
        {
            ActiveSelection = context.Selection;
            if (mSelect != null && Enabled)
                mSelect(context);
        }

        public event SelectionEventQueryContextHandler OnSelectionEventSelectPermitted
        {
            add { mSelectPermitted = (SelectionEventQueryContextHandler)IncrementListeners(mSelectPermitted, value); }
            remove { mSelectPermitted = (SelectionEventQueryContextHandler)DecrementListeners(mSelectPermitted, value); }
        }

        public void FireSelectPermitted(SelectionEventQueryContext context)
        {
            ActiveSelection = context.Selection;
            if (mSelectPermitted != null && Enabled)
                mSelectPermitted(context);
        }

        public event SelectionEventQueryContextHandler OnSelectionEventPreSelectPermitted
        {
            add { mPreSelectPermitted = (SelectionEventQueryContextHandler)IncrementListeners(mPreSelectPermitted, value); }
            remove { mPreSelectPermitted = (SelectionEventQueryContextHandler)DecrementListeners(mPreSelectPermitted, value); }
        }

        public void FirePreSelectPermitted(SelectionEventQueryContext context)
        {
            ActiveSelection = context.Selection;
            if (mPreSelectPermitted != null && Enabled)
                mPreSelectPermitted(context);
        }

        public event SelectionEventQueryContextHandler OnSelectionEventUnPreSelectPermitted
        {
            add { mUnPreSelectPermitted = (SelectionEventQueryContextHandler)IncrementListeners(mUnPreSelectPermitted, value); }
            remove { mUnPreSelectPermitted = (SelectionEventQueryContextHandler)DecrementListeners(mUnPreSelectPermitted, value); }
        }

        public void FireUnPreSelectPermitted(SelectionEventQueryContext context)
        {
            ActiveSelection = context.Selection;
            if (mUnPreSelectPermitted != null && Enabled)
                mUnPreSelectPermitted(context);
        }

        public event SelectAreaEventQueryContextHandler OnSelectionEventSelectAreaPermitted
        {
            add { mSelectAreaPermitted = (SelectAreaEventQueryContextHandler)IncrementListeners(mSelectAreaPermitted, value); }
            remove { mSelectAreaPermitted = (SelectAreaEventQueryContextHandler)DecrementListeners(mSelectAreaPermitted, value); }
        }

        public void FireSelectAreaPermitted(SelectAreaEventQueryContext context)
        {
            if (mSelectAreaPermitted != null && Enabled)
                mSelectAreaPermitted(context);
        }
    }
}
