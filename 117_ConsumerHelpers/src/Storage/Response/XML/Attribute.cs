using System.Xml.Serialization;

namespace ConsumerHelpers.Storage.Response.XML
{
    /// <summary>
    /// A custom attribute (metadata) of a stored file or folder.
    /// </summary>
    public class Attribute
    {
        [XmlAttribute]
        public string name;

        [XmlAttribute]
        public string value;
    }
}
