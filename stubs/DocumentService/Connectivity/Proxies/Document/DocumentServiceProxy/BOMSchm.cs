// Stand-in for the document service proxy: a scheme (view) of a bill of materials.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public class BOMSchm
    {
        public long Id { get; set; }
        public SchemeTypeEnum SchmTyp { get; set; }
        public long RootCompId { get; set; }
        public bool InsepAsPrt { get; set; }
        public bool InsepPrmtsPrch { get; set; }
        public bool PrchAsPrt { get; set; }
    }
}
