// Stand-in for the host modeller's interop: what a part or assembly document defines. The stand-in reads
// it from the document's <ComponentDefinition BOMStructure=".." BaseQuantity=".." BaseUnits=".."/> element
// (all optional: a normal structure, one each).
using System.Xml.Linq;

namespace Inventor
{
    public class ComponentDefinition
    {
        internal ApprenticeServerDocument Owner;

        internal XElement Settings
        {
            get { return Owner.Document.Xml.Element("ComponentDefinition") ?? new XElement("ComponentDefinition"); }
        }

        public virtual ObjectTypeEnum Type { get { return ObjectTypeEnum.kPartComponentDefinitionObject; } }
        public object Document { get { return Owner; } }

        public virtual BOMStructureEnum BOMStructure
        {
            get { return (BOMStructureEnum)System.Enum.Parse(typeof(BOMStructureEnum), (string)Settings.Attribute("BOMStructure") ?? "kNormalBOMStructure"); }
        }

        public BOMQuantity BOMQuantity { get { return new BOMQuantity(Settings); } }
    }
}
