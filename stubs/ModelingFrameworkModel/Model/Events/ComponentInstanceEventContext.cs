// Stand-in for the model layer's events: a component instance was added or removed.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Model.Objects;
namespace Autodesk.Catalyst.Components.Model.Events
{
    public class ComponentInstanceEventContext : EventContext
    {
        public ComponentInstanceEventContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }
        public object Sender { get; set; }
        public Document Document { get; set; }
        public ComponentInstance Instance { get; set; }
    }
}
