// Stand-in for the modelling framework: the host's Edit > Cut on a document.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class ApplicationEventClipboardCutContext : EventContext
    {
        public ApplicationEventClipboardCutContext(Application application, Document document)
            : base(application, EventContextTiming.Immediate)
        {
            Document = document;
        }

        public Document Document { get; private set; }
    }
}
