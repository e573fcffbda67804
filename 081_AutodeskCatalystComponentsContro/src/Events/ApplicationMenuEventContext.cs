/*
 * Carries what is passed along when the application menu opens or closes: the event timing and the
 * sending object, both fixed at construction and exposed read-only.
 */
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.Components.Controls.Events
{
    public class ApplicationMenuEventContext
    {
        EventTiming mTiming;
        object mSender;

        public ApplicationMenuEventContext(EventTiming timing, object sender)
        {
            this.mTiming = timing;
            this.mSender = sender;
        }

        public object Sender
        {
            get { return this.mSender; }
        }

        public EventTiming Timing
        {
            get { return this.mTiming; }
        }
    }
}
