// Stand-in for the modelling framework: the selection events of the application, the question which
// pre-selections pass a command's filter and the pointer resting over an object. The host fires them,
// each to its listeners in the order they were added.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public partial class SelectionEvents
    {
        private SelectionEventQueryContextHandler mPreSelectFilteringQuery;
        private SelectionEventContextHandler mHover;

        public event SelectionEventQueryContextHandler OnSelectionEventPreSelectFilteringQuery
        {
            add { mPreSelectFilteringQuery = (SelectionEventQueryContextHandler)IncrementListeners(mPreSelectFilteringQuery, value); }
            remove { mPreSelectFilteringQuery = (SelectionEventQueryContextHandler)DecrementListeners(mPreSelectFilteringQuery, value); }
        }

        public void FirePreSelectFilteringQuery(SelectionEventQueryContext context)
        {
            if (mPreSelectFilteringQuery != null && Enabled)
                mPreSelectFilteringQuery(context);
        }

        public event SelectionEventContextHandler OnSelectionEventHover
        {
            add { mHover = (SelectionEventContextHandler)IncrementListeners(mHover, value); }
            remove { mHover = (SelectionEventContextHandler)DecrementListeners(mHover, value); }
        }

        public void FireHover(SelectionEventContext context)
        {
            if (mHover != null && Enabled)
                mHover(context);
        }
    }
}
