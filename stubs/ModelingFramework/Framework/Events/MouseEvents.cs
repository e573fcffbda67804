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
        private MouseEventContextHandler mDown;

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

        public event MouseEventContextHandler OnMouseEventDown
        {
            add { mDown = (MouseEventContextHandler)IncrementListeners(mDown, value); }
            remove { mDown = (MouseEventContextHandler)DecrementListeners(mDown, value); }
        }

        public void FireDown(MouseEventContext context)
        {
            if (mDown != null && Enabled)
                mDown(context);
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

        private MouseEventContextHandler mUp;

        public event MouseEventContextHandler OnMouseEventUp
        {
            add { mUp = (MouseEventContextHandler)IncrementListeners(mUp, value); }
            remove { mUp = (MouseEventContextHandler)DecrementListeners(mUp, value); }
        }

        public void FireUp(MouseEventContext context)
        {
            if (mUp != null && Enabled)
                mUp(context);
        }

        private MouseEventContextHandler mDoubleClick;

        public event MouseEventContextHandler OnMouseEventDoubleClick
        {
            add { mDoubleClick = (MouseEventContextHandler)IncrementListeners(mDoubleClick, value); }
            remove { mDoubleClick = (MouseEventContextHandler)DecrementListeners(mDoubleClick, value); }
        }

        public void FireDoubleClick(MouseEventContext context)
        {
            if (mDoubleClick != null && Enabled)
                mDoubleClick(context);
        }

        private MouseEventContextHandler mHoverEnd;

        public event MouseEventContextHandler OnMouseEventHoverEnd
        {
            add { mHoverEnd = (MouseEventContextHandler)IncrementListeners(mHoverEnd, value); }
            remove { mHoverEnd = (MouseEventContextHandler)DecrementListeners(mHoverEnd, value); }
        }

        public void FireHoverEnd(MouseEventContext context)
        {
            if (mHoverEnd != null && Enabled)
                mHoverEnd(context);
        }

        private MouseEventContextHandler mWheel;

        public event MouseEventContextHandler OnMouseEventWheel
        {
            add { mWheel = (MouseEventContextHandler)IncrementListeners(mWheel, value); }
            remove { mWheel = (MouseEventContextHandler)DecrementListeners(mWheel, value); }
        }

        public void FireWheel(MouseEventContext context)
        {
            if (mWheel != null && Enabled)
                mWheel(context);
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }
    }
}
