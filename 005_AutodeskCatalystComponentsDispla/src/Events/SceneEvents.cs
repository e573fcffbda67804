/*
 * Exposes two scene events, Restructured and OnBeforeCompile. Subscribing and unsubscribing go
 * through the base class's IncrementListeners and DecrementListeners. Code in the same assembly
 * raises the events through the internal Fire methods, which pass this object and the given
 * context to every subscriber; with no subscribers those calls do nothing.
 */
namespace Autodesk.Catalyst.Components.Display.Events
{
    using Autodesk.Catalyst.Components.Interfaces.Framework;
    using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

    public class SceneEvents : Autodesk.Catalyst.Components.Interfaces.Framework.Events.Events
    {
        private SceneEventHandler mRestructuredEvent;
        private SceneEventHandler mOnBeforeCompile;

        public SceneEvents(Autodesk.Catalyst.Components.Interfaces.Framework.IApplication app) : base(app)
        {
        }

        public event SceneEventHandler Restructured
        {
            add
            {
                // The delegate returned by the base class replaces the field, so the field always
                // holds the current combined list of subscribers.
                this.mRestructuredEvent = (SceneEventHandler) base.IncrementListeners(this.mRestructuredEvent, value);
            }
            remove
            {
                this.mRestructuredEvent = (SceneEventHandler) base.DecrementListeners(this.mRestructuredEvent, value);
            }
        }

        public event SceneEventHandler OnBeforeCompile
        {
            add
            {
                this.mOnBeforeCompile = (SceneEventHandler) base.IncrementListeners(this.mOnBeforeCompile, value);
            }
            remove
            {
                this.mOnBeforeCompile = (SceneEventHandler) base.DecrementListeners(this.mOnBeforeCompile, value);
            }
        }

        /// <summary>
        /// Raised synchronously on the caller's thread; an exception from a subscriber propagates
        /// to the caller and stops later subscribers.
        /// </summary>
        internal void FireRestructured(SceneEventContext ctx)
        {
            if (this.mRestructuredEvent != null)
            {
                this.mRestructuredEvent(this, ctx);
            }
        }

        internal void FireOnBeforeCompile(SceneEventContext ctx)
        {
            if (this.mOnBeforeCompile != null)
            {
                this.mOnBeforeCompile(this, ctx);
            }
        }

        /// <summary>
        /// The enable and disable hooks do no work for this class.
        /// </summary>
        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }

        /// <summary>
        /// A fixed string, the same for every instance.
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                return "Catalyst-Events-SceneEvents";
            }
        }
    }
}
