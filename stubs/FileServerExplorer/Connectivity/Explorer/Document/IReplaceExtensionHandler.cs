// Stand-in for the file server explorer's document framework: a file type's part in the replace command.
using System.Collections.Generic;
using Connectivity.Request.Document.Currency;

namespace Connectivity.Explorer.Document
{
    public interface IReplaceExtensionHandler
    {
        // Points the parents' references to the replaced file at the replacement; true when canceled.
        bool DoReplace(IProgressNotifier progressNotifier, PluginOperationNode replaced, string replacementFile,
            List<PluginOperationNode> opNodes, out List<RenameResult> replaceResults);
    }
}
