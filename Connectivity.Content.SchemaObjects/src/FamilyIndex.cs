namespace Connectivity.Content.SchemaObjects.FamilyIndex
{
    using System.Xml.Serialization;

    // Classes of a family's FamilyIndex aspect: the parameter values indexed per row and the
    // family's localized texts.

    [XmlRoot("FamilyIndex")]
    public partial class FamilyIndex
    {
        [XmlElement("ParameterIndex")]
        public ParameterValues[] ParameterIndex;

        [XmlArrayItem("string")]
        public @string[] resources;
    }

    public partial class ParameterValues
    {
        [XmlElement("ParameterValue")]
        public string[] ParameterValue;
    }

    public partial class @string
    {
        [XmlElement("value")]
        public value[] value;
    }

    public partial class value
    {
        [XmlAttribute]
        public string lang;

        [XmlText]
        public string Value;
    }
}
