// Stand-in for the modelling framework: a browser command ran on a node (the command's id, the node,
// the document).
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Components.Framework.Events
{
    public class AutomationBrowserEventContext : EventContext
    {
        public AutomationBrowserEventContext(Application application, object browserNode, Document document, string commandId)
            : base(application, EventContextTiming.Immediate)
        {
            BrowserNode = browserNode;
            Document = document;
            CommandId = commandId;
        }

        public object BrowserNode { get; private set; }

        public Document Document { get; private set; }

        public string CommandId { get; private set; }
    }
}
