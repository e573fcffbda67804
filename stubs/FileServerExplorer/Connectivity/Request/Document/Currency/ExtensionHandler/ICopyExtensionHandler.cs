// Stand-in for the file server client's request framework: the copy-design handler of a file type.
using System.Collections.Generic;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public interface ICopyExtensionHandler
    {
        bool OperationIsSupportedForSelection(RequestContext rContext, FileVersion fv);
        List<PluginOperationNode> RemoveDocumentation(RequestContext rContext, List<PluginOperationNode> copyList);
        List<PluginOperationNode> IncludeDocumentation(RequestContext rContext, List<PluginOperationNode> copyList);
        List<PluginOperationNode> IncludeAttachments(RequestContext rContext, List<PluginOperationNode> copyList);
        List<PluginOperationNode> ExcludeAttachments(RequestContext rContext, List<PluginOperationNode> copyList);
        List<PluginOperationNode> GetDependents(RequestContext rContext, FileVersion fileVersion, bool includeRelatedDocs, bool getLatest);
        bool DoCopy(RequestContext rContext, IProgressNotifier iProgressNotifier, List<PluginOperationNode> depNodes, out List<PluginStatus> copyResults);
        bool PostCopy(RequestContext rContext, IProgressNotifier iProgressNotifier, out List<PluginStatus> copyResults, out Dictionary<PluginOperationNode, string> mapProjectNodeUsed);
        string GetOperationStateRestriction(RequestContext rContext, PluginOperationNode.FileOperationType newOpType, PluginOperationNode opNode);
        void RecalculateAvailableOperations(RequestContext rContext, List<PluginOperationNode> copyFilesList, PluginOperationNode coneNode);
        string GetCopyRestrictions(RequestContext rContext, string fullFileName, PluginOperationNode rootOpNode);
        PluginOperationNode.FileOperationType[] GetAvailableOperations(RequestContext rContext, PluginOperationNode opNode);
        void MatchName(RequestContext rContext, PluginOperationNode opNode);
        bool IsFileAffectedByChildDeps(RequestContext rContext, PluginOperationNode opNode);
        PluginStateChangeAction GetStateChangeAction(RequestContext rContext, PluginOperationNode.FileOperationType newOp, PluginOperationNode opNode);
        bool IsDocumentationAvailable(RequestContext rContext);
        bool IsSupportingDocumentation(RequestContext rContext, FileVersion fv);
        bool IsProjectFile(RequestContext rContext, string fileName);
        VirtualFolder GetRootFolderName(RequestContext rContext);
        bool GetCopyToNewFolder(RequestContext rContext);
        VirtualFolder GetBaseFolderName(RequestContext rContext);
        string GetDataLossWarnings(RequestContext rContext, List<PluginOperationNode> parentsList, out List<PluginStatus> warningsList);
        void SetUpdatePartNumber(RequestContext rContext, bool updatePartNumer);
        bool GetUpdatePartNumber(RequestContext rContext);
        bool GetSupportsPartNumber(RequestContext rContext);
        bool GetHasCloakedFiles(RequestContext rContext);
        bool GetConifyChildren(RequestContext rContext);
        string ValidateReplaceFile(RequestContext rContext, File originalFile, File newFile);
        bool IsOutOfConeLibrary(RequestContext rContext, PluginOperationNode opNode);
        bool IsOperationSupported(RequestContext rContext, PluginOperationNode opNode, PluginOperationNode.FileOperationType opType, bool checkAdditional);
    }
}
