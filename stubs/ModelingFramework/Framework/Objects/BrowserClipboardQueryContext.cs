// Stand-in for the modelling framework: the question whether the clipboard may be pasted onto an
// object of the browser with a paste command; a listener sets IsPermitted.
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Events;
using Autodesk.Catalyst.Components.Interfaces.Framework.Events;
namespace Autodesk.Catalyst.Components.Framework.Objects
{
    // A clipboard query of the application (Document, IsPermitted are its).
    public class BrowserClipboardQueryContext : ApplicationEventClipboardQueryContext
    {
        public BrowserClipboardQueryContext(Application application, Document document, string commandId, PathedObject target)
            : base(application, document)
        {
            CommandId = commandId;
            Target = target;
        }

        public string CommandId { get; private set; }

        public string CommandID
        {
            get { return CommandId; }
        }

        public PathedObject Target { get; private set; }

        /// <summary>The browser object the query is about (the target).</summary>
        public PathedObject ContextBrowserObject
        {
            get { return Target; }
        }
    }
}
