// Stand-in for the modelling framework: the application is idle (the count of idle calls so far);
// a listener that has more to do asks for more idle time.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class ApplicationEventIdleContext : ApplicationEventContext
    {
        public ApplicationEventIdleContext(Application application, object source, EventContextTiming timing, long count)
            : base(application, source, timing)
        {
            Count = count;
        }

        public long Count { get; private set; }

        public bool MoreIdleTimeNeeded { get; set; }
    }
}
