// Stand-in for the file server client's request framework: the viewer restriction of a file type.
using Connectivity.Request.Runtime;

namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public interface IViewLauncherExtensionHandler
    {
        string GetViewFileRestriction(RequestContext rContext, string fileName);
    }
}
