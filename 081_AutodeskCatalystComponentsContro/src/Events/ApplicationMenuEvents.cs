/*
 * Publishes application-menu opening and closing notifications on top of the framework's Events
 * base class. Subscriptions go through the base class's listener counting rather than plain
 * delegate fields. Each Fire method hands the caller's context to the current subscribers, but
 * only while the event set is enabled. The UniqueIdentifier gives this event set a fixed key.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Controls.Events
{
    public class ApplicationMenuEvents : Autodesk.Catalyst.Components.Interfaces.Framework.Events.Events
    {
        private ApplicationMenuOpeningEventContextHandler mOnApplicationMenuOpening;
        private ApplicationMenuClosingEventContextHandler mOnApplicationMenuClosing;

        public ApplicationMenuEvents(IApplication app)
            : base(app)
        {

        }

        public event ApplicationMenuOpeningEventContextHandler OnApplicationMenuOpening
        {
            // IncrementListeners returns the combined delegate, which is cast back and stored, so
            // the field always holds the full subscriber chain.
            add { this.mOnApplicationMenuOpening = (ApplicationMenuOpeningEventContextHandler)this.IncrementListeners(this.mOnApplicationMenuOpening, value); }
            // DecrementListeners returns the shortened chain; it may be null once the last
            // subscriber leaves, which the Fire methods test for.
            remove { this.mOnApplicationMenuOpening = (ApplicationMenuOpeningEventContextHandler)this.DecrementListeners(this.mOnApplicationMenuOpening, value); }
        }

        public event ApplicationMenuClosingEventContextHandler OnApplicationMenuClosing
        {
            add { this.mOnApplicationMenuClosing = (ApplicationMenuClosingEventContextHandler)this.IncrementListeners(this.mOnApplicationMenuClosing, value); }
            remove { this.mOnApplicationMenuClosing = (ApplicationMenuClosingEventContextHandler)this.DecrementListeners(this.mOnApplicationMenuClosing, value); }
        }

        public void FireApplicationMenuOpening(ApplicationMenuEventContext context)
        {
            // Nothing is raised when there are no subscribers or Enabled is false; in both cases
            // the context is simply dropped.
            if (null != this.mOnApplicationMenuOpening && this.Enabled)
            {
                // Subscribers run synchronously in subscription order, and an exception from one
                // stops the rest and reaches the caller.
                this.mOnApplicationMenuOpening.Invoke(context);
            }
        }

        public void FireApplicationMenuClosing(ApplicationMenuEventContext context)
        {
            if (null != this.mOnApplicationMenuClosing && this.Enabled)
            {
                this.mOnApplicationMenuClosing.Invoke(context);
            }
        }

        /// <summary>
        /// Enabling and disabling need no extra work here because the Fire methods check Enabled on
        /// every call.
        /// </summary>
        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }


        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-ApplicationMenu"; }
        }
    }
}
