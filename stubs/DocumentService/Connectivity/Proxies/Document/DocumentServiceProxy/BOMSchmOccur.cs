// Stand-in for the document service proxy: an occurrence of a component in a scheme.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public class BOMSchmOccur
    {
        public long Id { get; set; }
        public long SchmId { get; set; }
        public long ParOccurId { get; set; }
        public long CompId { get; set; }
        public int Order { get; set; }
        public string DtlId { get; set; }
        public int Depth { get; set; }
    }
}
