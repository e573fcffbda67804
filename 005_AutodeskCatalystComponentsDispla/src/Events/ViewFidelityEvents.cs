/*
 * Publishes one ViewFidelityChanged event through the framework's Events base class, which is told
 * each time a handler is added or removed. FireViewFidelityChanged raises the event, calling the
 * subscribed handlers with this object as sender.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Display.Events
{
    public class ViewFidelityEvents : Autodesk.Catalyst.Components.Interfaces.Framework.Events.Events
    {
        private event ViewFidelityEventHandler mViewFidelityChangedEvent;

        public ViewFidelityEvents(IApplication app)
            : base(app)
        {
        }

        public event ViewFidelityEventHandler ViewFidelityChanged
        {
            // Subscribing goes through IncrementListeners so the base class can track listeners;
            // its result is cast back to the handler type and stored.
            add { this.mViewFidelityChangedEvent = (ViewFidelityEventHandler)this.IncrementListeners(this.mViewFidelityChangedEvent, value); }
            remove { this.mViewFidelityChangedEvent = (ViewFidelityEventHandler)this.DecrementListeners(this.mViewFidelityChangedEvent, value); }
        }

        public void FireViewFidelityChanged(ViewFidelityEventContext context)
        {
            // With no subscribers the field is null and firing does nothing.
            if (this.mViewFidelityChangedEvent != null)
            {
                this.mViewFidelityChangedEvent(this, context);
            }
        }

        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }

        public override string UniqueIdentifier
        {
            // Fixed string that identifies this events object to the framework.
            get { return "Catalyst-Events-ViewFidelityEvents"; }
        }
    }

}
