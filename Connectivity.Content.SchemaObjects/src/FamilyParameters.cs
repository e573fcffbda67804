namespace Connectivity.Content.SchemaObjects.FamilyParameters
{
    using System.Xml.Serialization;

    // Classes of a family's FamilyParameters aspect: the category domain and the categories the
    // family belongs to.

    [XmlRoot("FamilyParameters")]
    public partial class FamilyParameters
    {
        [XmlElement("Category")]
        public Category[] Category;

        [XmlAttribute]
        public string DomainName;
    }

    public partial class Category
    {
        [XmlAttribute]
        public string InternalName;
    }
}
