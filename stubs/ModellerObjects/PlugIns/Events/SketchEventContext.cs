// Stand-in for the modeller's sketch events: a sketch of a document was added, removed or activated.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Freeway.PlugIns.Objects;
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public class SketchEventContext : EventContext
    {
        public SketchEventContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }
        public object Sender { get; set; }
        public Document Document { get; set; }
        public Sketch Sketch { get; set; }
    }
}
