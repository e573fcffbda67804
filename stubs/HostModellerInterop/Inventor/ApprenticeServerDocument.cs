// Stand-in for the host modeller's interop: a document opened through the Apprentice server.
namespace Inventor
{
    public class ApprenticeServerDocument
    {
        internal Document Document;

        public DocumentTypeEnum DocumentType { get { return Document.DocumentType; } }
        public string FullFileName { get { return Document.FullFileName; } }
        public PropertySets PropertySets { get { return Document.PropertySets; } }
        public SoftwareVersion SoftwareVersionSaved { get { return Document.SoftwareVersionSaved; } }
        public string DisplayName { get { return System.IO.Path.GetFileNameWithoutExtension(Document.FullFileName); } }
        public string InternalName { get { return (string)Document.Xml.Attribute("InternalName") ?? Document.FullFileName; } }

        // Parts and assemblies define a component; other documents have none.
        public ComponentDefinition ComponentDefinition
        {
            get
            {
                ComponentDefinition definition = DocumentType == DocumentTypeEnum.kAssemblyDocumentObject ? new AssemblyComponentDefinition()
                    : DocumentType == DocumentTypeEnum.kPartDocumentObject ? new PartComponentDefinition() : null;
                if (definition != null)
                {
                    definition.Owner = this;
                }
                return definition;
            }
        }

        internal static ApprenticeServerDocument Open(string FullFileName)
        {
            return new ApprenticeServerDocument { Document = Document.Load(FullFileName) };
        }

        // Modifiable unless the file is read-only.
        public bool IsModifiable
        {
            get { return (System.IO.File.GetAttributes(Document.FullFileName) & System.IO.FileAttributes.ReadOnly) == 0; }
        }

        public void Close()
        {
        }
    }
}
