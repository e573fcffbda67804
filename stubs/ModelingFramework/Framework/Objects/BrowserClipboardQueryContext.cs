// Stand-in for the modelling framework: the question whether the clipboard may be pasted onto an
// object of the browser with a paste command; a listener sets IsPermitted.
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    public class BrowserClipboardQueryContext : EventContext
    {
        public BrowserClipboardQueryContext(Application application, Document document, string commandId, PathedObject target)
            : base(application, EventContextTiming.Immediate)
        {
            Document = document;
            CommandId = commandId;
            Target = target;
        }

        public Document Document { get; private set; }

        public string CommandId { get; private set; }

        public PathedObject Target { get; private set; }

        public bool IsPermitted { get; set; }
    }
}
