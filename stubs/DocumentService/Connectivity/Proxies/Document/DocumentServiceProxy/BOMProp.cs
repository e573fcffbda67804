// Stand-in for the document service proxy: a property that components carry values of.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public class BOMProp
    {
        public long Id { get; set; }
        public PropertyTypeEnum Typ { get; set; }
        public string PropSetId { get; set; }
        public string PropId { get; set; }
        public string Name { get; set; }
        public string DispName { get; set; }
    }
}
