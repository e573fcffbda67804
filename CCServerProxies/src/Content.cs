namespace CCServerProxies.Content
{
    // The content server's category shapes that Connectivity.Library.Common converts its category
    // model to and from (ObjectMarshaler).

    public partial class Value
    {
        public string lang;
        public string Value1;
    }

    public partial class CategoryAttribute
    {
        public string Name;
        public string Value;
    }

    public partial class CategoryParameter
    {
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

    public partial class Category
    {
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
    }

    public partial class Domain
    {
        public long Id;
        public string Name;
        public bool IsVisible;
        public System.Guid Version;
    }
}
