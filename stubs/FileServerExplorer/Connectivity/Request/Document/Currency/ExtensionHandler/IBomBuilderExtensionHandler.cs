// Stand-in for the file server client's request framework: the bill-of-materials names of a file type.
using Connectivity.Request.Runtime;

namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public interface IBomBuilderExtensionHandler
    {
        string GetComponentName(RequestContext rContext, string fileName, bool internalPart);
    }
}
