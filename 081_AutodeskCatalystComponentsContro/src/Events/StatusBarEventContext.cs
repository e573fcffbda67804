/*
 * Immutable record of one status bar notification: its timing, its sender and its message text.
 * All three are set once in the constructor and are only exposed through read-only properties.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Controls.Events
{

    public class StatusBarEventContext
    {
        #region Constructors
        /// <summary>
        /// No argument is checked, so a null sender or message is stored as given.
        /// </summary>
        public StatusBarEventContext(EventTiming timing, object sender, string message)
        {
            mTiming = timing;
            mSender = sender;
            mMessage = message;
        }
        #endregion
        #region Properties
        public object Sender
        {
            get { return mSender; }
        }

        public EventTiming Timing
        {
            get { return mTiming; }
        }
        public string Message
        {
            get { return mMessage; }
        }
        #endregion

        #region Fields
        EventTiming mTiming;
        object mSender;
        string mMessage;
        #endregion
    }
}
