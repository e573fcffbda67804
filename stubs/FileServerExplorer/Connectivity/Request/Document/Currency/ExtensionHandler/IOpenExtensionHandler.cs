// Stand-in for the file server client's request framework: the open handler of a file type.
using System.Collections.Generic;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public interface IOpenExtensionHandler
    {
        List<PluginOperationNode> GetProjectFiles(RequestContext rContext, FileVersion fv, Folder selectedFileFolder);
        OpenResultData Open(RequestContext rContext, EditAbility editAbility, PluginOperationNode opNode, PluginOperationNode projNode);
    }
}
