// Stand-in for the modelling framework: asks the listeners whether an area (rubber-band) selection may
// start.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class SelectAreaEventQueryContext : EventContext
    {
        public SelectAreaEventQueryContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
            IsPermitted = true;
        }

        public bool IsPermitted { get; set; }
    }
}
