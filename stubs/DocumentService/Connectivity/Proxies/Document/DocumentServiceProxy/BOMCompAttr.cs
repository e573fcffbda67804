// Stand-in for the document service proxy: a component's value of a property.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public class BOMCompAttr
    {
        public long Id { get; set; }
        public long CompId { get; set; }
        public long PropId { get; set; }
        public string Val { get; set; }
    }
}
