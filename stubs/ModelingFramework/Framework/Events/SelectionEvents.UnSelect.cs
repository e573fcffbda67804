// Stand-in for the modelling framework: the selection events of the application, the un-select half:
// whether an object may leave the selection, whether several may be picked, an object left the
// selection or the selection was emptied; and turning off dragging of the selection.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public partial class SelectionEvents
    {
        private UnSelectEventQueryContextHandler mUnSelectPermitted;
        private SelectionEventQueryMultiselectContextHandler mQueryMultiselect;
        private SelectionEventContextHandler mUnSelect;
        private SelectionEventContextHandler mSelectEmpty;

        /// <summary>Whether the selection may be dragged (off after DisableDrag).</summary>
        public bool DragEnabled { get; private set; } = true;

        public void DisableDrag()
        {
            DragEnabled = false;
        }

        public event UnSelectEventQueryContextHandler OnSelectionEventUnSelectPermitted
        {
            add { mUnSelectPermitted = (UnSelectEventQueryContextHandler)IncrementListeners(mUnSelectPermitted, value); }
            remove { mUnSelectPermitted = (UnSelectEventQueryContextHandler)DecrementListeners(mUnSelectPermitted, value); }
        }

        public void FireUnSelectPermitted(UnSelectEventQueryContext context)
        {
            if (mUnSelectPermitted != null && Enabled)
                mUnSelectPermitted(context);
        }

        public event SelectionEventQueryMultiselectContextHandler OnSelectionEventQueryMultiselect
        {
            add { mQueryMultiselect = (SelectionEventQueryMultiselectContextHandler)IncrementListeners(mQueryMultiselect, value); }
            remove { mQueryMultiselect = (SelectionEventQueryMultiselectContextHandler)DecrementListeners(mQueryMultiselect, value); }
        }

        public void FireQueryMultiselect(SelectionEventQueryMultiselectContext context)
        {
            if (mQueryMultiselect != null && Enabled)
                mQueryMultiselect(context);
        }

        public event SelectionEventContextHandler OnSelectionEventUnSelect
        {
            add { mUnSelect = (SelectionEventContextHandler)IncrementListeners(mUnSelect, value); }
            remove { mUnSelect = (SelectionEventContextHandler)DecrementListeners(mUnSelect, value); }
        }

        public void FireUnSelect(SelectionEventContext context)
        {
            if (mUnSelect != null && Enabled)
                mUnSelect(context);
        }

        public event SelectionEventContextHandler OnSelectionEventSelectEmpty
        {
            add { mSelectEmpty = (SelectionEventContextHandler)IncrementListeners(mSelectEmpty, value); }
            remove { mSelectEmpty = (SelectionEventContextHandler)DecrementListeners(mSelectEmpty, value); }
        }

        public void FireSelectEmpty(SelectionEventContext context)
        {
            if (mSelectEmpty != null && Enabled)
                mSelectEmpty(context);
        }
    }
}
