// Stand-in for the file server client's request framework: the move handler of a file type.
using System.Collections.Generic;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public interface IMoveExtensionHandler
    {
        bool FileNeedsUpdateReferences(RequestContext rContext, FileVersion.Path vp);
        bool ParentNeedsUpdateReferences(RequestContext rContext, FileVersion.Path parentVp, VirtualFolder selectFolder);
        void OptimizeFilesToBeUpdated(RequestContext rContext, List<PluginOperationNode> opNodes, out List<PluginOperationNode> excludeList);
        List<PluginOperationNode> GatherAdditionalDependencies(RequestContext rContext, PluginOperationNode rootOpNode, out string restriction);
        bool GatherReferences(RequestContext rContext, PluginOperationNode parentNode, List<PluginOperationNode> filesList, IProgressNotifier progressNotifier, out List<PluginStatus> results);
        bool UpdateReferences(RequestContext rContext, PluginOperationNode parentNode, List<PluginOperationNode> filesList, IProgressNotifier progressNotifier, out List<PluginStatus> results, out PluginOperationNode projectNode);
        List<RequestStringInformation> GetVaultMoveRestrictions(RequestContext rContext, List<File> filesList, Folder targetFolder, bool shareFile);
        bool PostVaultMove(RequestContext rContext, FileVersion fv, Folder sourceFolder, Folder destFolder);
        bool IsPrecheckRequired(RequestContext rContext, FileVersion fv, string fileName);
        string GetMoveRestrictions(RequestContext rContext, FileVersion fv, string fullFileName);
        List<string> IsTargetLocationValid(RequestContext rContext, Folder targetFolder, List<File> fileList);
        void CheckMoveValidity(RequestContext rContext, List<PluginOperationNode> opNodes, List<string> issues);
        bool ReferencesAreRelativeToParent(RequestContext rContext, FileVersion fv);
        bool CanUpdateReferences(RequestContext rContext);
        bool CanUpdateReferences(RequestContext rContext, PluginOperationNode opNode);
        List<PluginOperationNode> GetRestrictionsListRequiredFiles(RequestContext rContext, List<File> filesList);
        bool DoesChildReferenceNeedToBeUpdated(RequestContext rContext, PluginOperationNode ParentOpNode, PluginOperationNode ChildOpNode);
    }
}
