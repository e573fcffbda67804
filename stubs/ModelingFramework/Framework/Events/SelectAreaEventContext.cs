// Stand-in for the modelling framework: an area (rubber-band) selection starts or ends in a document.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class SelectAreaEventContext : EventContext
    {
        public SelectAreaEventContext(Application application, Document document)
            : base(application, EventContextTiming.Immediate)
        {
            Document = document;
        }

        public Document Document { get; private set; }
    }
}
