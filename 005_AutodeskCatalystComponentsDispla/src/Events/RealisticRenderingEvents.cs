/*
 * Exposes three realistic-rendering events: layer activated, layer deactivated and frame ready.
 * Each event is backed by a private delegate field. Subscribing or unsubscribing goes through
 * custom accessors that pass the stored delegate and the handler to the base class's
 * IncrementListeners or DecrementListeners, then store the returned delegate cast back to the
 * handler type. The Fire methods invoke a stored delegate only when it is non-null. The two layer
 * events pass a sender and a context, while the frame event passes no arguments.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Display.Events
{
    /// <summary>
    /// Provide events that occur in Realistic Rendering.
    /// </summary>
    public class RealisticRenderingEvents : Interfaces.Framework.Events.Events
    {
        /// <summary>
        /// Construct the RealisticRenderingEvents.
        /// </summary>
        /// <remarks>
        /// This should only be constructed via the RegisteredStorageType repository.
        /// </remarks>
        public RealisticRenderingEvents(IApplication app)
            : base(app)
        {
        }

        /// <summary>
        /// Raised when a layer is activated.
        /// </summary>
        public event RealisticRenderingEventHandler LayerActivated
        {
            add
            {
                // The field is replaced by whatever IncrementListeners returns, so combining the
                // new handler with existing ones is left to the base class.
                mLayerActivatedEvent = (RealisticRenderingEventHandler)IncrementListeners(
                                                        mLayerActivatedEvent, value);
            }
            remove
            {
                // Mirrors the add accessor. The stored delegate becomes what DecrementListeners
                // returns for the removed handler.
                mLayerActivatedEvent = (RealisticRenderingEventHandler)DecrementListeners(
                                                        mLayerActivatedEvent, value);
            }
        }

        /// <summary>
        /// Raised when a layer is deactivated.
        /// </summary>
        public event RealisticRenderingEventHandler LayerDeactivated
        {
            add
            {
                mLayerDeactivatedEvent = (RealisticRenderingEventHandler)IncrementListeners(
                                                        mLayerDeactivatedEvent, value);
            }
            remove
            {
                mLayerDeactivatedEvent = (RealisticRenderingEventHandler)DecrementListeners(
                                                        mLayerDeactivatedEvent, value);
            }
        }

        /// <summary>
        /// Uses its own handler type, which FireFrameReady invokes with no sender or context.
        /// </summary>
        public event RealisticFrameReadyEventHanlder FrameReady
        {
            add
            {
                mFrameReady = (RealisticFrameReadyEventHanlder)IncrementListeners(
                                                        mFrameReady, value);
            }
            remove
            {
                mFrameReady = (RealisticFrameReadyEventHanlder)DecrementListeners(
                                                        mFrameReady, value);
            }
        }


        /// <summary>
        /// Fire the LayerActivated event.
        /// </summary>
        internal void FireLayerActivated(object sender, RealisticRenderingEventContext ctx)
        {
            // With no subscribers the field is null, and invoking it would throw a
            // NullReferenceException.
            if (mLayerActivatedEvent != null)
            {
                mLayerActivatedEvent(sender, ctx);
            }
        }

        /// <summary>
        /// Fire the LayerDeactivated event.
        /// </summary>
        internal void FireLayerDeactivated(object sender, RealisticRenderingEventContext ctx)
        {
            if (mLayerDeactivatedEvent != null)
            {
                mLayerDeactivatedEvent(sender, ctx);
            }
        }

        /// <summary>
        /// Public, unlike the two internal layer Fire methods, so code outside the assembly can
        /// raise it.
        /// </summary>
        public void FireFrameReady()
        {
            if (mFrameReady != null)
            {
                mFrameReady();
            }
        }

        /// <summary>
        /// Enabling and disabling this event set need no extra work here, so both overrides are
        /// empty.
        /// </summary>
        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }



        /// <summary>
        /// Returns a fixed string that identifies this event set.
        /// </summary>
        public override string UniqueIdentifier
        {
            get { return "Catalyst-Events-RealisticRenderingEvents"; }
        }

        /// <summary>
        /// Each field holds the current subscribers of one event and is null when there are none.
        /// </summary>
        private RealisticRenderingEventHandler mLayerActivatedEvent;
        private RealisticRenderingEventHandler mLayerDeactivatedEvent;
        private RealisticFrameReadyEventHanlder mFrameReady;

    }// end-of-class

}// end-of-namespace
