// Stand-in for the document service proxy: the value types of properties, in the order number, date, boolean, text.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public enum PropertyTypeEnum
    {
    }
}
