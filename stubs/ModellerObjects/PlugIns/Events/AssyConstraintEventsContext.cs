// Stand-in for the modeller's assembly-constraint events: a constraint was added or removed.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public class AssyConstraintEventsContext : EventContext
    {
        public AssyConstraintEventsContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }
        public object Sender { get; set; }
        public Document Document { get; set; }
        public FreewayAssyConstraint AssyConstraint { get; set; }
    }
}
