// Stand-in for the file server client's request framework: the kind of file a viewer shows.
namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public enum ViewFileType
    {
        Native
    }
}
