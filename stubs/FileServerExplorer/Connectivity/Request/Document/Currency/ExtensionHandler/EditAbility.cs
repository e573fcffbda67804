// Stand-in for the file server client's request framework: how a file is opened.
namespace Connectivity.Request.Document.Currency.ExtensionHandler
{
    public enum EditAbility
    {
    }
}
