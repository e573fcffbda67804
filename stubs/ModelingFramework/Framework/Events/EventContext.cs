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

        public Application Application { get; private set; }

        public EventContextTiming Timing { get; set; }
    }
}
