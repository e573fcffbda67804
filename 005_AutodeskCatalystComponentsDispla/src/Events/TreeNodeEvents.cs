/*
 * Publishes six tree-node notifications: node added, node removed, attributes resolved, bounds
 * updated, contents changed and attributes dirty. Each event's add and remove accessors pass the
 * handler to the base class's IncrementListeners or DecrementListeners and store the returned
 * delegate in a private field, so that field is the only place the listener list is kept. The
 * internal Fire methods invoke the stored delegate with this object as the sender and the caller's
 * context, and do nothing when no listener is attached.
 */
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Display.Events
{
    /// <summary>
    /// Display TreeNodeEvents
    /// </summary>
    public class TreeNodeEvents : Autodesk.Catalyst.Components.Interfaces.Framework.Events.Events
    {
        /// <summary>
        /// DisplayList event when a node is added
        /// </summary>
        /// <see cref="TreeNodeEventHandler" />
        public event TreeNodeEventHandler NodeAdded
        {
            // The delegate returned by the base class replaces the field, so the cast back to
            // TreeNodeEventHandler is needed before storing it.
            add { mNodeAddedEvent = (TreeNodeEventHandler)IncrementListeners(mNodeAddedEvent, value); }
            remove { mNodeAddedEvent = (TreeNodeEventHandler)DecrementListeners(mNodeAddedEvent, value); }
        }
        /// <summary>
        /// DisplayList event when a node is removed
        /// </summary>
        /// <see cref="TreeNodeEventHandler" />
        public event TreeNodeEventHandler NodeRemoved
        {
            add { mNodeRemovedEvent = (TreeNodeEventHandler)IncrementListeners(mNodeRemovedEvent, value); }
            remove { mNodeRemovedEvent = (TreeNodeEventHandler)DecrementListeners(mNodeRemovedEvent, value); }
        }
        /// <summary>
        /// DisplayList event when all node attributes are resolved
        /// </summary>
        /// <see cref="TreeNodeEventHandler" />
        public event TreeNodeEventHandler AttributesResolved
        {
            // AttributesResolved is backed by mAttributeResolveEvent, which is the field
            // FireAttributesResolved raises.
            add { mAttributeResolveEvent = (TreeNodeEventHandler)IncrementListeners(mAttributeResolveEvent, value); }
            remove { mAttributeResolveEvent = (TreeNodeEventHandler)DecrementListeners(mAttributeResolveEvent, value); }
        }
        /// <summary>
        /// DisplayList event when node bounds are updated
        /// </summary>
        /// <see cref="TreeNodeEventHandler" />
        public event TreeNodeEventHandler BoundsUpdated
        {
            add { mBoundsUpdatedEvent = (TreeNodeEventHandler)IncrementListeners(mBoundsUpdatedEvent, value); }
            remove { mBoundsUpdatedEvent = (TreeNodeEventHandler)DecrementListeners(mBoundsUpdatedEvent, value); }
        }
        /// <summary>
        /// DisplayList event when node content is changed
        /// </summary>
        /// <see cref="TreeNodeEventHandler" />
        public event TreeNodeEventHandler ContentsChanged
        {
            // ContentsChanged is backed by mContentChangeEvent, which FireContentChanged raises.
            add { mContentChangeEvent = (TreeNodeEventHandler)IncrementListeners(mContentChangeEvent, value); }
            remove { mContentChangeEvent = (TreeNodeEventHandler)DecrementListeners(mContentChangeEvent, value); }
        }
        /// <summary>
        /// DisplayList event when attributes are dirty
        /// Namely, when all DisplayList attributes are dirty
        /// </summary>
        public event TreeNodeEventHandler AttributesDirty
        {
            add { mAttributesDirtyEvent = (TreeNodeEventHandler)IncrementListeners(mAttributesDirtyEvent, value); }
            remove { mAttributesDirtyEvent = (TreeNodeEventHandler)DecrementListeners(mAttributesDirtyEvent, value); }
        }

        /// <summary>
        /// Each field is null while its event has no listeners, and the Fire methods test for that.
        /// </summary>
        private TreeNodeEventHandler mNodeAddedEvent;
        private TreeNodeEventHandler mNodeRemovedEvent;
        private TreeNodeEventHandler mAttributeResolveEvent;
        private TreeNodeEventHandler mBoundsUpdatedEvent;
        private TreeNodeEventHandler mContentChangeEvent;
        private TreeNodeEventHandler mAttributesDirtyEvent;

        public TreeNodeEvents(IApplication app)
            : base(app)
        {
        }

        /// <summary>
        /// Without the null check, firing an event with no listeners would throw a
        /// NullReferenceException.
        /// </summary>
        internal void FireNodeAdded( TreeNodeEventContext context )
        {
            if( mNodeAddedEvent != null )
                mNodeAddedEvent( this, context );
        }

        internal void FireNodeRemoved( TreeNodeEventContext context )
        {
            if (mNodeRemovedEvent != null)
                mNodeRemovedEvent( this, context );
        }

        /// <summary>
        /// Raises AttributesResolved listeners through mAttributeResolveEvent, with this object as
        /// the sender.
        /// </summary>
        internal void FireAttributesResolved( TreeNodeEventContext context )
        {
            if ( mAttributeResolveEvent != null )
                mAttributeResolveEvent( this, context );
        }

        internal void FireBoundsUpdated( TreeNodeEventContext context )
        {
            if ( mBoundsUpdatedEvent != null )
                mBoundsUpdatedEvent( this, context );
        }

        /// <summary>
        /// Raises ContentsChanged listeners through mContentChangeEvent, with this object as the
        /// sender.
        /// </summary>
        internal void FireContentChanged( TreeNodeEventContext context )
        {
            if ( mContentChangeEvent != null )
                mContentChangeEvent( this, context );
        }

        internal void FireAttributesDirty( TreeNodeEventContext context )
        {
            if ( mAttributesDirtyEvent != null )
                mAttributesDirtyEvent( this, context );
        }

        /// <summary>
        /// Enabling or disabling this event set runs no extra work here.
        /// </summary>
        protected override void OnEnabled() { }
        protected override void OnDisabled() { }
        public override string UniqueIdentifier
        {
            // A fixed string identifies this event set, so changing it changes how the set is
            // identified.
            get { return "Catalyst-Events-TreeNode"; }
        }
    }
}
