// Stand-in for the file server client's request framework: the add/check-in checks of a file type.
using Connectivity.Proxies.Document;
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public interface ICommandValidatorExtensionHandler
    {
        bool ValidateAddFile(RequestContext rContext, DocumentServiceProxy.FileClassification fileClassification, string localFilePath, string virtualRoot, out string longResultMessage, out string shortResultMessage);
        bool ValidateCheckinFile(RequestContext rContext, File file, string localFilePath, out string longResultMessage, out string shortResultMessage);
    }
}
