/*
 * Keeps listener chains for three ribbon notifications (size, truncation and active tab) and
 * raises them on request. Each event's add and remove go through the base Events class's
 * IncrementListeners and DecrementListeners, and the combined delegate that comes back is cast to
 * the concrete handler type and stored in the matching field. Each Fire method calls its chain
 * only when there is at least one listener and the base Enabled flag is true. The identifier
 * returned here is the same string as Globals.RegisteredEvents.RibbonEvents.UniqueId.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Controls.Events
{
    public class RibbonEvents : Autodesk.Catalyst.Components.Interfaces.Framework.Events.Events
    {
        // Constructors
        public RibbonEvents(IApplication app) : base(app) { }

        // Fields
        private RibbonSizeChangedEventContextHandler mOnRibbonSizeChanged;
        /// <summary>
        /// Each field stays null until the first handler is added. A Fire call checks it for null
        /// before invoking.
        /// </summary>
        private RibbonTruncatedChangedEventContextHandler mOnRibbonTruncatedChanged;
        private RibbonActiveTabChangedEventContextHandler mOnRibbonActiveTabChanged;

        public event RibbonSizeChangedEventContextHandler OnRibbonSizeChanged
        {
            // The base helper returns the updated chain as a general delegate, so the cast is
            // needed before storing it. The remove accessor follows the same pattern with
            // DecrementListeners.
            add { mOnRibbonSizeChanged = (RibbonSizeChangedEventContextHandler)IncrementListeners(mOnRibbonSizeChanged, value); }
            remove { mOnRibbonSizeChanged = (RibbonSizeChangedEventContextHandler)DecrementListeners(mOnRibbonSizeChanged, value); }
        }

        public event RibbonTruncatedChangedEventContextHandler OnRibbonTruncatedChanged
        {
            add { mOnRibbonTruncatedChanged = (RibbonTruncatedChangedEventContextHandler)IncrementListeners(mOnRibbonTruncatedChanged, value); }
            remove { mOnRibbonTruncatedChanged = (RibbonTruncatedChangedEventContextHandler)DecrementListeners(mOnRibbonTruncatedChanged, value); }
        }

        public event RibbonActiveTabChangedEventContextHandler OnRibbonActiveTabChanged
        {
            add { mOnRibbonActiveTabChanged = (RibbonActiveTabChangedEventContextHandler)IncrementListeners(mOnRibbonActiveTabChanged, value); }
            remove { mOnRibbonActiveTabChanged = (RibbonActiveTabChangedEventContextHandler)DecrementListeners(mOnRibbonActiveTabChanged, value); }
        }

        public void FireRibbonSizeChanged(RibbonSizeChangedEventContext context)
        {
            // While the events object is disabled the notification is skipped, not queued, so
            // listeners never see it later.
            if (mOnRibbonSizeChanged != null && this.Enabled) mOnRibbonSizeChanged(context);
        }

        public void FireRibbonTruncatedChanged(RibbonTruncatedChangedEventContext context)
        {
            if (mOnRibbonTruncatedChanged != null && this.Enabled) mOnRibbonTruncatedChanged(context);
        }

        public void FireRibbonActiveTabChanged(RibbonActiveTabChangedEventContext context)
        {
            if (mOnRibbonActiveTabChanged != null && this.Enabled) mOnRibbonActiveTabChanged(context);
        }

        /// <summary>
        /// Enabling and disabling need no extra work here, because each Fire method reads Enabled
        /// every time it is called.
        /// </summary>
        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }

        public override string UniqueIdentifier
        {
            // This must match the RibbonEvents constant in Globals, which holds the same text.
            get { return "Catalyst-Events-Ribbon"; }
        }

    }
}
