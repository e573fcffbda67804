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

        /// <summary>An event fired at once about a document (the stand-in keeps only the application).</summary>
        public EventContext(Application application, Document document)
            : this(application, EventContextTiming.Immediate)
        {
        }

        /// <summary>An event fired at once by a sender about a document (the stand-in keeps only the application).</summary>
        public EventContext(Application application, object sender, Document document)
            : this(application, EventContextTiming.Immediate)
        {
            Sender = sender;
        }

        /// <summary>What fired the event, where the firer gives it.</summary>
        public object Sender { get; private set; }

        public Application Application { get; private set; }

        public EventContextTiming Timing { get; set; }
    }
}
