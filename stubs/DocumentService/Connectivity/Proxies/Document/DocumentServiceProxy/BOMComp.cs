// Stand-in for the document service proxy: a component of a bill of materials.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public class BOMComp
    {
        public long Id { get; set; }
        public XRefTypeEnum XRefTyp { get; set; }
        public long XRefId { get; set; }
        public ComponentTypeEnum CompTyp { get; set; }
        public double BaseQty { get; set; }
        public BOMStructureEnum BOMStruct { get; set; }
        public string UniqueId { get; set; }
        public string Name { get; set; }
        public string BaseUOM { get; set; }
    }
}
