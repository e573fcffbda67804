using System.Xml.Serialization;

namespace ConsumerHelpers.Storage.Response.XML
{
    /// <summary>
    /// The storage service's XML reply: its status, the error when it failed, the folder asked
    /// about (parentFolder) and the folders and files in it or made by the call.
    /// </summary>
    [XmlRoot("response")]
    public class Response
    {
        [XmlAttribute]
        public string status;

        [XmlAttribute]
        public string errorCode;

        public Folder parentFolder;

        [XmlElement("folder")]
        public Folder[] folders;

        [XmlElement("file")]
        public File[] files;
    }
}
