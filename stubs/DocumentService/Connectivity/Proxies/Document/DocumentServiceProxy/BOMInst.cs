// Stand-in for the document service proxy: an instance of a component under a parent.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public class BOMInst
    {
        public long Id { get; set; }
        public long ParId { get; set; }
        public long CldId { get; set; }
        public BOMStructureOverrideEnum BOMStructOverde { get; set; }
        public int Quant { get; set; }
        public double QuantOverde { get; set; }
    }
}
