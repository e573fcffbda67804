// Stand-in for the modelling framework: what an event reports, and when it is fired.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class EventContext
    {
        public EventContext(Application application, EventContextTiming timing)
        {
            Application = application;
            Timing = timing;
        }

        /// <summary>An event fired at once about a document.</summary>
        public EventContext(Application application, Document document)
            : this(application, EventContextTiming.Immediate)
        {
            Document = document;
        }

        /// <summary>An event fired at once by a sender about a document.</summary>
        public EventContext(Application application, object sender, Document document)
            : this(application, EventContextTiming.Immediate)
        {
            Sender = sender;
            Document = document;
        }

        /// <summary>The document the event is about, where the firer gives it.</summary>
        public Document Document { get; private set; }

        /// <summary>What fired the event, where the firer gives it.</summary>
        public object Sender { get; private set; }

        public Application Application { get; private set; }

        public EventContextTiming Timing { get; set; }
    }
}
