// Stand-in for the modelling framework: an event of the in-place text editor over a document's view.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class InPlaceEditEventContext : EventContext
    {
        public InPlaceEditEventContext(Application application, Document document)
            : base(application, EventContextTiming.Immediate)
        {
            Document = document;
        }

        public Document Document { get; private set; }
    }
}
