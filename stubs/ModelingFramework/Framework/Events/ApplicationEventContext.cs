// Stand-in for the modelling framework: an event of the application, with the object it comes from.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class ApplicationEventContext : EventContext
    {
        public ApplicationEventContext(Application application, object source, EventContextTiming timing)
            : base(application, timing)
        {
            Source = source;
        }

        public object Source { get; private set; }
    }
}
