// Stand-in for the file server client's request framework: the view handler of a file type.
using Connectivity.Request.Runtime;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public interface IViewExtensionHandler
    {
        ViewInfo GetViewInfo(RequestContext rContext, FileVersion selectedFileVersion, string tempDownLoadDir);
    }
}
