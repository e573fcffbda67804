// Stand-in for the modeller's events: an object of a document was added, removed or changed.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Freeway.PlugIns.Events
{
    public class FreewayObjectEventContext : EventContext
    {
        public FreewayObjectEventContext(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }

        public FreewayObjectEventContext(Application application, object sender, Document document, object obj)
            : this(application)
        {
            Sender = sender;
            Document = document;
            Object = obj;
        }

        public object Sender { get; set; }
        public Document Document { get; set; }
        public object Object { get; set; }
    }
}
