// Stand-in for the modelling framework: the host's Edit > Paste on a document.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class ApplicationEventClipboardPasteContext : EventContext
    {
        public ApplicationEventClipboardPasteContext(Application application, Document document)
            : base(application, EventContextTiming.Immediate)
        {
            Document = document;
        }

        public Document Document { get; private set; }
    }
}
