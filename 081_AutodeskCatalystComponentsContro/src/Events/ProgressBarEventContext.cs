/*
 * Carries the data handed to progress-bar event listeners: a base context pairs the event timing
 * with the sender, and two subclasses mark a cancel or an end. The subclasses take sender first
 * and timing second, then pass them to the base in the reverse order it expects.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Controls.Events
{
    public class ProgressBarEventContext
    {
        #region Properties
        public EventTiming Timing
        {
            get
            {
                return mTiming;
            }
        }

        public object Sender
        {
            get
            {
                return mSender;
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Both fields are set only by the constructor, so a context cannot be changed once built.
        /// </summary>
        private EventTiming mTiming;
        private object mSender;
        #endregion

        public ProgressBarEventContext(EventTiming timing, object sender)
        {
            mTiming = timing;
            mSender = sender;
        }
    }

    public class ProgressBarCanceledEventContext : ProgressBarEventContext
    {
        /// <summary>
        /// Initializes the Instance.
        /// </summary>
        /// <param name="timing">EventTiming</param>
        public ProgressBarCanceledEventContext(object sender, EventTiming timing) : base(timing, sender) { }
    }
    
    public class ProgressBarEndedEventContext : ProgressBarEventContext
    {
        /// <summary>
        /// Initializes the Instance.
        /// </summary>
        public ProgressBarEndedEventContext(object sender, EventTiming timing) : base(timing, sender) { }
    }
}
