using System;
using System.Xml.Serialization;

namespace ConsumerHelpers.Storage.Response.XML
{
    public class File
    {
        [XmlAttribute]
        public string id;

        [XmlAttribute]
        public string name;

        [XmlAttribute]
        public string parentId;

        [XmlAttribute]
        public string mimeType;

        [XmlAttribute]
        public string fileSize;

        [XmlAttribute]
        public DateTime modified;

        [XmlElement("attribute")]
        public Attribute[] Attributes;
    }
}
