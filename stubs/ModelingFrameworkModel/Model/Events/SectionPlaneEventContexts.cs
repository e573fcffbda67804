// Stand-in for the model layer's events: a section plane was added to or removed from a document.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
using Autodesk.Catalyst.Components.Framework.Events;
namespace Autodesk.Catalyst.Components.Model.Events
{
    public class SectionPlaneEventContexts : EventContext
    {
        public SectionPlaneEventContexts(Application application)
            : base(application, EventContextTiming.Immediate)
        {
        }

        public object Sender { get; set; }

        public Document Document { get; set; }

        public object SectionPlane { get; set; }
    }
}
