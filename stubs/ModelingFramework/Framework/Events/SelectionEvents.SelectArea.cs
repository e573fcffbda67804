// Stand-in for the modelling framework: the selection events of the application, the start and end of
// an area (rubber-band) selection. The host fires them, each to its listeners in the order they were added.
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public partial class SelectionEvents
    {
        private SelectAreaEventContextHandler mSelectAreaBegin;
        private SelectAreaEventContextHandler mSelectAreaEnd;

        public event SelectAreaEventContextHandler OnSelectionEventSelectAreaBegin
        {
            add { mSelectAreaBegin = (SelectAreaEventContextHandler)IncrementListeners(mSelectAreaBegin, value); }
            remove { mSelectAreaBegin = (SelectAreaEventContextHandler)DecrementListeners(mSelectAreaBegin, value); }
        }

        public event SelectAreaEventContextHandler OnSelectionEventSelectAreaEnd
        {
            add { mSelectAreaEnd = (SelectAreaEventContextHandler)IncrementListeners(mSelectAreaEnd, value); }
            remove { mSelectAreaEnd = (SelectAreaEventContextHandler)DecrementListeners(mSelectAreaEnd, value); }
        }

        public void FireSelectAreaBegin(SelectAreaEventContext context)
        {
            if (mSelectAreaBegin != null && Enabled)
                mSelectAreaBegin(context);
        }

        public void FireSelectAreaEnd(SelectAreaEventContext context)
        {
            if (mSelectAreaEnd != null && Enabled)
                mSelectAreaEnd(context);
        }
    }
}
