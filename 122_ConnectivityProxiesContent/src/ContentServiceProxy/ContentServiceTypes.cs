namespace Connectivity.Proxies.Content.ContentServiceProxy {
    using System.Xml.Serialization;

    // Data contracts of the content service, in the shapes ContentServiceWse sends and receives.

    public partial class SecurityHeader : System.Web.Services.Protocols.SoapHeader {
        public string Ticket;
        public long UserId;
    }

    public partial class KnowledgeLibraryHeader : System.Web.Services.Protocols.SoapHeader {
        public string KnowledgeLibrary;
    }

    public partial class CategoryAttribute {
        public string Name;
        public string Value;
    }

    public partial class LibraryInfo {
        public string DefaultLanguage;
        public string DisplayVersion;
        public string DisplayName;
        public string Icon;
        public System.Guid LibraryId;
        public string LibraryName;
        public bool ReadOnly;
        public System.Guid RevisionId;
        public string PartitionId;
        public string EffPartitionId;
        public CategoryAttribute[] Attributes;
    }

    public partial class Domain {
        public long Id;
        public string Name;
        public bool IsVisible;
        public System.Guid Version;
    }

    public partial class Value {
        public string lang;
        public string Value1;
    }

    public partial class CategoryParameter {
        public Value[] DisplayName;
        public CategoryAttribute[] Attributes;
        public CategoryParameter[] CategoryParameter1;
        public System.Guid InternalName;
        public string DisplayNameId;
        public string DisplayName1;
        public string UnitType;
        public bool isDefOnly;
        public bool isLocalizable;
        public bool isModifier;
        public bool isOptional;
        public bool NoIndex;
        public System.Guid BaseParamName;
    }

    public partial class Category {
        public Value[] DisplayName;
        public CategoryAttribute[] Attributes;
        public CategoryParameter[] CategoryParameter;
        public string Icon;
        public Category[] Subcategories;
        public long Id;
        public string DomainName;
        public System.Guid InternalName;
        public bool IsDomain;
        public string DisplayNameId;
        public string DisplayName1;
        public System.Guid Revision;
        public System.DateTime LastModDate;
        [XmlIgnore]
        public bool LastModDateSpecified;
    }

    public partial class Family {
        public System.Guid Moniker;
        public System.Guid RevisionId;
    }

    public partial class FamilyAspect {
        public string AspectName;
        public string Format;
        public string Index;
    }

    public partial class DerivedFamilyLink {
    }

    public partial class TableOfContents {
        public TOCLibrary[] Libraries;
        public TOCFamily[] Families;
        public TOCCategory[] Categories;
        public string lang;
    }

    public partial class TOCLibrary {
        public System.Guid InternalName;
        public System.Guid RevisionId;
        public string DisplayName;
    }

    public partial class TOCFamilyRef {
        public System.Guid InternalName;
    }

    public partial class TOCFamily {
        public System.Guid InternalName;
        public System.Guid RevisionId;
        public string LastModifiedTime;
        public System.Guid Library;
        public string DisplayName;
        public string Description;
        public string Manufacturer;
        public string StandardsOrg;
        public System.Guid SrcLibrary;
        [XmlIgnore]
        public bool SrcLibrarySpecified;
        public System.Guid SrcRevisionId;
        [XmlIgnore]
        public bool SrcRevisionIdSpecified;
        public System.Guid SrcMoniker;
        [XmlIgnore]
        public bool SrcMonikerSpecified;
        public bool SrcActive;
        [XmlIgnore]
        public bool SrcActiveSpecified;
        public int HealthStatus;
        [XmlIgnore]
        public bool HealthStatusSpecified;
    }

    public partial class TOCCategoryParameter {
        public TOCCategoryParameter[] SubParameters;
        public System.Guid InternalName;
        public string DisplayName;
        public bool DefinitionOnly;
        [XmlIgnore]
        public bool DefinitionOnlySpecified;
        public bool Optional;
        [XmlIgnore]
        public bool OptionalSpecified;
        public bool IndexedSearch;
        public bool ValueLocalized;
        [XmlIgnore]
        public bool ValueLocalizedSpecified;
        public string ValueType;
        public string Mnemonic;
        public string UnitType;
        public System.Guid UsesDefinition;
        [XmlIgnore]
        public bool UsesDefinitionSpecified;
        public string AppliesToMember;
        public bool Repeatable;
        [XmlIgnore]
        public bool RepeatableSpecified;
    }

    public partial class TOCCategory {
        public TOCCategory[] SubCategories;
        public TOCFamilyRef[] Families;
        public TOCCategoryParameter[] Parameters;
        public System.Guid InternalName;
        public System.Guid RevisionId;
        public System.Guid Library;
        public string DisplayName;
        public bool Hidden;
        [XmlIgnore]
        public bool HiddenSpecified;
        public string VersionTime;
        public string Mnemonic;
        public string SpecialAuthoring;
    }

    // Types the service's other operations name; no caller reads their members.

    public partial class CategoryIcon {
    }

    public partial class CatParamVal {
    }

    public partial class ContentQuery {
    }

    public partial class QueryField {
    }

    public partial class DBFilter {
    }
}
