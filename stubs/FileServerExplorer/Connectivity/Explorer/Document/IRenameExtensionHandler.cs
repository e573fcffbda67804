// Stand-in for the file server explorer's document framework: a file type's part in the rename command.
using System.Collections.Generic;
using Connectivity.Request.Document.Currency;
using Connectivity.Services.Document;

namespace Connectivity.Explorer.Document
{
    public interface IRenameExtensionHandler
    {
        // Why the local file cannot be renamed, or null.
        string GetRenameFileRestriction(string fullFileName);
        // The file first, then the files whose references follow the rename.
        List<PluginOperationNode> GetDependents(FileVersion fileVersion, bool includeDwf, ref GetFileVersionDependentsHelper fvdh);
        void AcquireRename(Connectivity.Services.Document.File childFile, string newName, bool updatePartNumber, List<PluginOperationNode> opNodes);
        bool DoRename(IProgressNotifier progressNotifier, out List<RenameResult> renameResults, out Dictionary<string, string> mapProjectNodeUsed);
        bool PostProcess(IProgressNotifier progressNotifier, out List<RenameResult> renameResults);
    }
}
