using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Objects;

namespace Autodesk.Catalyst.Components.Body.Events
{
    /// <summary>
    /// The BodyEvents class is used for event handling within the Body application,
    /// and provides several events that can be fired and handled in order
    /// to accomplish event-driven communications.
    /// </summary>
    public class BodyEvents : Framework.Events.Events
    {
        public BodyEvents(Application application) : base(application)
        {
        }

        #region Events

        /// <summary>
        /// The delegate that handles OnEntityAdded events.
        /// </summary>
        /// <param name="context">Specifies the context of the OnEntityAdded event.</param>
        public delegate void BodyEventEntityHandler(BodyEventEntityContext context);

        /// <summary>
        /// Fires whenever an Entity is added to the Physics Scene
        /// </summary>
        public event BodyEventEntityHandler OnEntityAdded
        {
            add
            {
                // Subscriptions go through the base listener counting, so add and remove must stay
                // paired with it.
                mOnEntityAdded = (BodyEventEntityHandler)IncrementListeners(mOnEntityAdded, value);
            }
            remove
            {
                mOnEntityAdded = (BodyEventEntityHandler)DecrementListeners(mOnEntityAdded, value);
            }
        }

        /// <summary>
        /// Fires whenever an Entity is removed to the Physics Scene
        /// </summary>
        public event BodyEventEntityHandler OnEntityRemoved
        {
            add
            {
                mOnEntityRemoved = (BodyEventEntityHandler)IncrementListeners(mOnEntityRemoved, value);
            }
            remove
            {
                mOnEntityRemoved = (BodyEventEntityHandler)DecrementListeners(mOnEntityRemoved, value);
            }
        }

        /// <summary>
        /// Fires whenever an Entity is updated to the Physics Scene
        /// </summary>
        public event BodyEventEntityHandler OnEntityUpdated
        {
            add
            {
                mOnEntityUpdated = (BodyEventEntityHandler)IncrementListeners(mOnEntityUpdated, value);
            }
            remove
            {
                mOnEntityUpdated = (BodyEventEntityHandler)DecrementListeners(mOnEntityUpdated, value);
            }
        }

        /// <summary>
        /// Fire the OnEntityAdded event signifying that an Entity was added to scene.
        /// </summary>
        /// <param name="context">Specifies the context of the OnEntityAdded event.</param>
        public void FireEntityAdded(BodyEventEntityContext context)
        {
            // Nothing is raised while the events are disabled, and calls with no subscribers are
            // no-ops.
            if (null != mOnEntityAdded && Enabled)
            {
                mOnEntityAdded(context);
            }
        }

        /// <summary>
        /// Fire the OnEntityRemoved event signifying that an Entity was removed scene.
        /// </summary>
        /// <param name="context">Specifies the context of the OnEntityRemoved event.</param>
        public void FireEntityRemoved(BodyEventEntityContext context)
        {
            // Nothing is raised while the events are disabled, and calls with no subscribers are
            // no-ops.
            if (null != mOnEntityRemoved && Enabled)
            {
                mOnEntityRemoved(context);
            }
        }

        /// <summary>
        /// Fire the OnEntityUpdated event signifying that an Entity was updated.
        /// </summary>
        /// <param name="context">Specifies the context of the OnEntityUpdated event.</param>
        public void FireEntityUpdated(BodyEventEntityContext context)
        {
            // Nothing is raised while the events are disabled, and calls with no subscribers are
            // no-ops.
            if (null != mOnEntityUpdated && Enabled)
            {
                mOnEntityUpdated(context);
            }
        }

        #endregion Events

        #region Event Handlers

        /// <summary>
        /// Enabling and disabling need no extra work here; the Enabled check in the Fire methods
        /// does the gating.
        /// </summary>
        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }

        #endregion Event Handlers

        #region Private Delegates

        private BodyEventEntityHandler mOnEntityAdded = null;
        private BodyEventEntityHandler mOnEntityRemoved = null;
        private BodyEventEntityHandler mOnEntityUpdated = null;

        #endregion Private Delegates

        public override string UniqueIdentifier
        {
            get
            {
                // This identifier names this events set, so it must stay unique and unchanged.
                return "Catalyst-Events-Body";
            }
        }
    }
}
