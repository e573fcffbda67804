// Stand-in for the modelling framework: the question whether the document's clipboard edit (copy,
// cut, paste) is permitted now; a listener sets IsPermitted.
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;

namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class ApplicationEventClipboardQueryContext : EventContext
    {
        public ApplicationEventClipboardQueryContext(Application application, Document document)
            : base(application, EventContextTiming.Immediate)
        {
            Document = document;
        }

        public Document Document { get; private set; }

        public bool IsPermitted { get; set; }
    }
}
