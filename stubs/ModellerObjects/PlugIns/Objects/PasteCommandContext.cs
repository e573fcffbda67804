// Stand-in for the modeller's command framework: what a browser paste or drop command works on
// (the document, the command, the drop position, the target and source with their parents).
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Freeway.PlugIns.Utils;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class PasteCommandContext
    {
        public PasteCommandContext(Document document, string commandId, BrowserUtil.DropPointPosition dropPosition,
            PathedObject targetInstance, PathedObject targetParent, PathedObject sourceParent, PathedObject source)
        {
            Document = document;
            CommandId = commandId;
            DropPosition = dropPosition;
            TargetInstance = targetInstance;
            TargetParent = targetParent;
            SourceParent = sourceParent;
            Source = source;
        }

        public Document Document { get; private set; }

        public string CommandId { get; private set; }

        /// <summary>The command the paste was asked for by (the command id).</summary>
        public string InvokedCommandId
        {
            get { return CommandId; }
        }

        public BrowserUtil.DropPointPosition DropPosition { get; private set; }

        public PathedObject TargetInstance { get; private set; }

        public PathedObject TargetParent { get; private set; }

        public PathedObject SourceParent { get; private set; }

        public PathedObject Source { get; private set; }
    }
}
