using System.Collections.Generic;
using Connectivity.Explorer.Document;
using Connectivity.Request.Document.Currency;

namespace Connectivity.Explorer.ExtensionHandlerAutocad
{
    /// <summary>
    /// Drafting-host Replace extension handler: the parents of a replaced drawing (drawings, DGN files
    /// and ACE projects) are made to reference the replacement instead, the same way the rename
    /// handler repairs them.
    /// </summary>
    public class ReplaceExtensionHandler : IReplaceExtensionHandler
    {
        /// <summary>
        /// The replacement must already exist: nothing is copied, only the parents are repaired.
        /// Manual attachments and auto-published documentation keep their references.
        /// </summary>
        public bool DoReplace(IProgressNotifier progressNotifier, PluginOperationNode replaced, string replacementFile,
                              List<PluginOperationNode> opNodes, out List<RenameResult> replaceResults)
        {
            AutocadRenameCache cache = new AutocadRenameCache();
            foreach (PluginOperationNode op in opNodes)
            {
                if (op == replaced || op.IsAutoPublishingDocumentation())
                {
                    continue;
                }
                foreach (PluginVersionDependency depend in op.ChildDependencies)
                {
                    if (depend.OperationNode == replaced && !depend.ManualAdd)
                    {
                        cache.AddReferenceReplace(replaced.LocalPath, replacementFile, op.LocalPath);
                    }
                }
            }
            return cache.PerformRename(progressNotifier, out replaceResults);
        }
    }
}
