// Stand-in for the host modeller's interop: a host document. The stand-in keeps a document as an XML file:
// <Document Type="kDrawingDocumentObject" Version="17.0"> holding <PropertySet Id="{fmtid}"><Property Id="n" Name="..">value</Property>
// and, for drawings, <BorderDefinition|TitleBlockDefinition|SketchedSymbolDefinition Name=".." IsDefault=".."><TextBox>formatted text</TextBox>.
using System;
using System.Xml.Linq;

namespace Inventor
{
    public class Document
    {
        internal XElement Xml;

        public string FullFileName { get; internal set; }

        public DocumentTypeEnum DocumentType
        {
            get { return (DocumentTypeEnum)Enum.Parse(typeof(DocumentTypeEnum), (string)Xml.Attribute("Type")); }
        }

        public SoftwareVersion SoftwareVersionSaved
        {
            get
            {
                Version version = new Version((string)Xml.Attribute("Version") ?? "0.0");
                return new SoftwareVersion(version.Major, version.Minor);
            }
        }

        public PropertySets PropertySets { get { return new PropertySets(this); } }

        // Saving stamps the file with this host's release.
        public void Save()
        {
            Xml.SetAttributeValue("Version", new SoftwareVersion().DisplayVersion);
            Xml.Save(FullFileName);
        }

        public void Close(bool SkipSave = false)
        {
            if (!SkipSave)
            {
                Save();
            }
        }

        internal static Document Load(string FullFileName)
        {
            XElement xml = XElement.Load(FullFileName);
            Document document = (string)xml.Attribute("Type") == "kDrawingDocumentObject" ? new DrawingDocument() : new Document();
            document.Xml = xml;
            document.FullFileName = System.IO.Path.GetFullPath(FullFileName);
            return document;
        }
    }
}
