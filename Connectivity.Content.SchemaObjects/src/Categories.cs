namespace Connectivity.Content.SchemaObjects.Categories
{
    using System.Xml;
    using System.Xml.Serialization;

    // Classes of the category definition document read by CategoriesLoader:
    // <Categories DomainName=".." IsHidden=".."><Category InternalName=".." ..>..</Category></Categories>

    [XmlRoot("Categories")]
    public partial class Categories
    {
        [XmlElement("Category")]
        public CategoryType[] Category;

        [XmlAttribute]
        public string DomainName;

        [XmlAttribute]
        public bool IsHidden;
    }

    public partial class CategoryType
    {
        [XmlElement("DisplayName")]
        public LocalString[] DisplayName;

        [XmlArrayItem("Attribute")]
        public AttributeType[] Attributes;

        [XmlElement("CategoryParameter")]
        public CategoryParameterType[] CategoryParameter;

        [XmlElement("Category")]
        public CategoryType[] Category;

        [XmlAttribute]
        public string InternalName;

        [XmlAttribute]
        public bool IsDomain;

        [XmlAttribute]
        public string Icon;

        [XmlAttribute]
        public bool SpecialAuthoring;

        [XmlIgnore]
        public bool SpecialAuthoringSpecified;

        [XmlAnyAttribute]
        public XmlAttribute[] AnyAttr;
    }

    public partial class CategoryParameterType
    {
        [XmlElement("DisplayName")]
        public LocalString[] DisplayName;

        [XmlArrayItem("Attribute")]
        public AttributeType[] Attributes;

        [XmlElement("CategoryParameter")]
        public CategoryParameterType[] CategoryParameter;

        [XmlAttribute]
        public string InternalName;

        [XmlAttribute]
        public string DefinitionInternalName;

        [XmlAttribute]
        public string DataType;

        [XmlAttribute]
        public string Units;

        [XmlAttribute]
        public string DefaultValue;

        [XmlAttribute]
        public bool IsDefinitionOnly;

        [XmlAttribute]
        public bool IsLocalizable;

        [XmlAttribute]
        public bool NoIndex;

        [XmlAttribute]
        public bool IsOptional;

        [XmlIgnore]
        public bool IsOptionalSpecified;

        [XmlAttribute]
        public bool IsCustom;

        [XmlIgnore]
        public bool IsCustomSpecified;

        [XmlAttribute]
        public int KeyWeight;

        [XmlIgnore]
        public bool KeyWeightSpecified;
    }

    public partial class LocalString
    {
        [XmlAttribute]
        public string lang;

        [XmlText]
        public string Value;
    }

    public partial class AttributeType
    {
        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public string Value;
    }
}
