// Stand-in for the modelling framework: a heads-up display was added to or removed from a window.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class HeadsUpDisplayEventContext : EventContext
    {
        public HeadsUpDisplayEventContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }

        public object HeadsUpDisplay { get; set; }
    }
}
