/*
 * Exposes two events, raised when a body is added to or removed from the body component, on top of
 * the framework Events base. Subscriptions pass through the base's listener helpers, whose
 * returned delegate replaces the stored field. The Fire methods call a handler chain only when one
 * is registered and Enabled is true.
 */
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Body.Events
{
    public class BodiesEvents : Framework.Events.Events
    {
        #region REQUIRED VIRTUALS

        /// <summary>
        /// Empty because the Fire methods read Enabled directly, so toggling it changes dispatch
        /// without any work here.
        /// </summary>
        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }

        #endregion

        #region CONSTRUCTORS

        public BodiesEvents(Application application) : base(application) { }

        #endregion

        #region EVENTS

        private BodiesEventContextHandler mOnBodyEventAdded;

        /// <summary>
        /// Called when a body is added to the body component.
        /// </summary>
        public event BodiesEventContextHandler OnBodyEventAdded
        {
            // The cast is needed because the helper's result is stored back into the typed
            // delegate field; remove follows the same pattern.
            add { mOnBodyEventAdded = (BodiesEventContextHandler)IncrementListeners(mOnBodyEventAdded, value); }
            remove { mOnBodyEventAdded = (BodiesEventContextHandler)DecrementListeners(mOnBodyEventAdded, value); }
        }

        private BodiesEventContextHandler mOnBodyEventRemoved;

        /// <summary>
        /// Called when a body is removed from the body component.
        /// </summary>
        public event BodiesEventContextHandler OnBodyEventRemoved
        {
            add { mOnBodyEventRemoved = (BodiesEventContextHandler)IncrementListeners(mOnBodyEventRemoved, value); }
            remove { mOnBodyEventRemoved = (BodiesEventContextHandler)DecrementListeners(mOnBodyEventRemoved, value); }
        }

        #endregion

        #region FIRE INTERNAL EVENTS

        public void FireBodyAdded(BodiesEventContext context)
        {
            // A context fired while disabled is dropped rather than queued, and the null check
            // skips the call when nobody has subscribed.
            if (null != mOnBodyEventAdded && Enabled)
                mOnBodyEventAdded(context);
        }

        public void FireBodyRemoved(BodiesEventContext context)
        {
            if (null != mOnBodyEventRemoved && Enabled)
                mOnBodyEventRemoved(context);
        }

        #endregion

        #region UNIQUE IDENTIFIER

        public override string UniqueIdentifier { get { return "Catalyst-Events-Bodies"; } }

        #endregion
    }
}
