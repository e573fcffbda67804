// Stand-in for the host modeller's interop: the definition of an assembly. Its occurrences are the
// document's <Occurrence File="path relative to the assembly"/> elements.
using System.Linq;

namespace Inventor
{
    public class AssemblyComponentDefinition : ComponentDefinition
    {
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kAssemblyComponentDefinitionObject; } }
        public bool IsiAssemblyFactory { get { return false; } }
        public BOM BOM { get { return new BOM(this); } }

        public ComponentOccurrences Occurrences
        {
            get
            {
                string folder = System.IO.Path.GetDirectoryName(Owner.FullFileName);
                return new ComponentOccurrences(Owner.Document.Xml.Elements("Occurrence").Select(e =>
                    new ComponentOccurrence(ApprenticeServerDocument.Open(System.IO.Path.Combine(folder, (string)e.Attribute("File"))).ComponentDefinition)));
            }
        }
    }
}
