// Stand-in for the modelling framework: the mouse events over the documents' windows; the host fires
// them, each to its listeners in the order they were added.
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class MouseEvents : Events
    {
        private MouseEventContextHandler mMove;
        private MouseEventContextHandler mHoverBegin;
        private MouseEventContextHandler mClick;

        public MouseEvents(Application application)
            : base(application)
        {
        }

        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-Mouse"; }
        }

        public event MouseEventContextHandler OnMouseEventMove
        {
            add { mMove = (MouseEventContextHandler)IncrementListeners(mMove, value); }
            remove { mMove = (MouseEventContextHandler)DecrementListeners(mMove, value); }
        }

        public event MouseEventContextHandler OnMouseEventHoverBegin
        {
            add { mHoverBegin = (MouseEventContextHandler)IncrementListeners(mHoverBegin, value); }
            remove { mHoverBegin = (MouseEventContextHandler)DecrementListeners(mHoverBegin, value); }
        }

        public event MouseEventContextHandler OnMouseEventClick
        {
            add { mClick = (MouseEventContextHandler)IncrementListeners(mClick, value); }
            remove { mClick = (MouseEventContextHandler)DecrementListeners(mClick, value); }
        }

        public void FireMove(MouseEventContext context)
        {
            if (mMove != null && Enabled)
                mMove(context);
        }

        public void FireHoverBegin(MouseEventContext context)
        {
            if (mHoverBegin != null && Enabled)
                mHoverBegin(context);
        }

        public void FireClick(MouseEventContext context)
        {
            if (mClick != null && Enabled)
                mClick(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
