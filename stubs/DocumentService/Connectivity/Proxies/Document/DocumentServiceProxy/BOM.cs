// Stand-in for the document service proxy: a bill of materials as the service takes it.
namespace Connectivity.Proxies.Document.DocumentServiceProxy
{
    public class BOM
    {
        public BOMComp[] CompArray { get; set; }
        public BOMInst[] InstArray { get; set; }
        public BOMProp[] PropArray { get; set; }
        public BOMCompAttr[] CompAttrArray { get; set; }
        public BOMSchm[] SchmArray { get; set; }
        public BOMSchmOccur[] SchmOccArray { get; set; }
        public BOMRefDesig[] RefDsgArray { get; set; }
    }
}
