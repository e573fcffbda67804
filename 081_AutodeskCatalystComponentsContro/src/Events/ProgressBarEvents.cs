/*
 * Event manager for progress-bar cancel and end notifications, built on the shared Events base.
 * Listeners attach through custom add and remove accessors that route through the base's
 * IncrementListeners and DecrementListeners. The results are cast back to the handler type and
 * stored in private delegate fields. Each fire method invokes its field only when a listener is
 * attached and the base reports Enabled; otherwise the call is silently dropped.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Controls.Events
{
    /// <summary>
    /// This class represents an implementation of an event manager for firing and listening to progress bar events.
    /// </summary>
    public class ProgressBarEvents : Autodesk.Catalyst.Components.Interfaces.Framework.Events.Events
    {
        public event ProgressBarCanceledEventContextHandler OnProgressBarCanceled
        {
            add
            {
                // The base call returns the combined delegate in a general form, so the cast
                // restores the specific handler type before it is stored; remove mirrors this
                // through DecrementListeners.
                this.mOnProgressBarCanceled = (ProgressBarCanceledEventContextHandler)base.IncrementListeners(this.mOnProgressBarCanceled, value);
            }
            remove
            {
                this.mOnProgressBarCanceled = (ProgressBarCanceledEventContextHandler)base.DecrementListeners(this.mOnProgressBarCanceled, value);
            }
        }

        public event ProgressBarEndedEventContextHandler OnProgressBarEnded
        {
            add
            {
                this.mOnProgressBarEnded = (ProgressBarEndedEventContextHandler)base.IncrementListeners(this.mOnProgressBarEnded, value);
            }
            remove
            {
                this.mOnProgressBarEnded = (ProgressBarEndedEventContextHandler)base.DecrementListeners(this.mOnProgressBarEnded, value);
            }
        }

        /// <summary>
        /// Initializes the instance of the class.
        /// </summary>
        /// <param name="app">IApplication</param>
        public ProgressBarEvents(IApplication app) : base(app)
        {
        }

        public void FireProgressBarCanceled(ProgressBarCanceledEventContext context)
        {
            // The null check avoids invoking an empty delegate. While disabled the event is
            // dropped rather than held, so listeners never see events fired during that time.
            if (this.mOnProgressBarCanceled != null && base.Enabled)
            {
                this.mOnProgressBarCanceled(context);
            }
        }

        public void FireProgressBarEnded(ProgressBarEndedEventContext context)
        {
            if (this.mOnProgressBarEnded != null && base.Enabled)
            {
                this.mOnProgressBarEnded(context);
            }
        }

        /// <summary>
        /// This class adds no work on enable or disable; its fire methods read Enabled directly
        /// instead.
        /// </summary>
        protected override void OnEnabled()
        {
        }

        protected override void OnDisabled()
        {
        }

        /// <summary>
        /// Constant key reported by this manager; it differs from the status-bar manager's key.
        /// </summary>
        public override string UniqueIdentifier
        {
            get
            {
                return "Catalyst-Events-ProgressBar";
            }
        }

        private ProgressBarCanceledEventContextHandler mOnProgressBarCanceled;
        private ProgressBarEndedEventContextHandler mOnProgressBarEnded;
    }
}
