// Stand-in for the file server client's request framework: which application owns an extension handler.
namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public enum FileOwner
    {
        None,
        Inventor,
        AutoCAD
    }
}
