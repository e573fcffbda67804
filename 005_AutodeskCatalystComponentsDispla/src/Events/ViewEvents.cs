using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Display.Common;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Display.Events
{
    /// <summary>
    /// When dealing with the Renderer you will want all of the events that it fires on.
    /// </summary>
    public class ViewEvents : Autodesk.Catalyst.Components.Interfaces.Framework.Events.Events
    {
        #region Private Fields

        /// <summary>
        /// Our collection of listeners for view dirtied events.
        /// </summary>
        private event ViewEventHandler mViewDirtiedEvent;

        /// <summary>
        /// Our collection of listeners for view pixels changed events.
        /// </summary>
        private event ViewEventHandler mViewPixelsChangedEvent;

        #endregion

        #region Public Constructors
        /// <summary>
        /// Just construct the view event, don't enable it.
        /// </summary>
        /// <param name="app"></param>
        public ViewEvents(IApplication app) : base(app) { }
        #endregion

        #region Public Events
        /// <summary>
        /// Called when any 3d anything within the scene graph, or the scene graph itself is invalidated.
        /// </summary>
        public event ViewEventHandler ViewDirtied
        {
            add
            {
                // Listener counting goes through the base class for both add and remove, which
                // presumably lets it track how many listeners are subscribed.
                mViewDirtiedEvent = (ViewEventHandler)base.IncrementListeners(mViewDirtiedEvent, value);
            }
            remove
            {
                mViewDirtiedEvent = (ViewEventHandler)base.DecrementListeners(mViewDirtiedEvent, value);
            }
        }

        /// <summary>
        /// Called when pixels have changed within the 3d rendering world.
        /// </summary>
        public event ViewEventHandler ViewPixelsChanged
        {
            add
            {
                mViewPixelsChangedEvent = (ViewEventHandler)base.IncrementListeners(mViewPixelsChangedEvent, value);
            }
            remove
            {
                mViewPixelsChangedEvent = (ViewEventHandler)base.DecrementListeners(mViewPixelsChangedEvent, value);
            }
        }
        #endregion

        #region Public Firing Events
        //
        // This is used to fire the event when the view of the world is dirtied.
        //
        internal void FireViewDirtied(ViewEventContext context)
        {
            // Firing with no subscribers is a no-op, so callers can fire without checking for
            // listeners first.
            if (mViewDirtiedEvent != null)
            {
                mViewDirtiedEvent(this, context);
            }
        }

        //
        // This is used to fire the event when the colors of the pixels have changed.
        //
        internal void FireViewPixelsChanged(ViewEventContext context)
        {
            if (mViewPixelsChangedEvent != null)
            {
                mViewPixelsChangedEvent(this, context);
            }
        }
        #endregion

        #region Protected Event Interface Implementation
        /// <summary>
        /// Called when the events are being enabled.
        /// </summary>
        protected override void OnEnabled()
        {
        }

        /// <summary>
        /// Called when the events are being disabled.
        /// </summary>

        protected override void OnDisabled()
        {
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Used to retrieve the unique identifier for this specific set of events.
        /// </summary>

        public override string UniqueIdentifier
        {
            // This fixed string identifies this event set; changing it changes how the set is
            // identified.
            get { return "Catalyst-Events-ViewEvents"; }
        }
        #endregion
    }
}
