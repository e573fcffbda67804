using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;

namespace ProxyContent.Content
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pcs.autodesk.com/core/contract/data/2008/02")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://pcs.autodesk.com/core/contract/data/2008/02", IsNullable = true)]
    [Serializable]
    public partial class Family
    {
        public System.Guid FamilyId;

        public System.Guid RevisionId;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pcs.autodesk.com/core/contract/data/2007/06")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://pcs.autodesk.com/core/contract/data/2007/06", IsNullable = true)]
    [Serializable]
    public partial class FamilyAspect
    {
        public string AspectName;

        public string Format;

        public string Index;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public partial class TOCCategoryParameter
    {
        public ProxyContent.Content.TOCCategoryParameter[] SubParameters;
        
        public System.Guid InternalName;
        
        public string DisplayName;
        
        public bool DefinitionOnly;
        
        public bool DefinitionOnlySpecified;
        
        public bool Optional;
        
        public bool OptionalSpecified;
        
        public bool IndexedSearch;
        
        public bool ValueLocalized;
        
        public bool ValueLocalizedSpecified;
        
        public string ValueType;
        
        public string Mnemonic;
        
        public string UnitType;
        
        public System.Guid UsesDefinition;
        
        public bool UsesDefinitionSpecified;
        
        public string AppliesToMember;
        
        public bool Repeatable;
        
        public bool RepeatableSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public partial class TOCFamilyRef
    {
        
        public System.Guid InternalName;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public partial class TOCCategory
    {
        public ProxyContent.Content.TOCCategory[] SubCategories;
        
        public ProxyContent.Content.TOCFamilyRef[] Families;
        
        public ProxyContent.Content.TOCCategoryParameter[] Parameters;
        
        public System.Guid InternalName;
        
        public System.Guid RevisionId;
        
        public System.Guid Library;
        
        public string DisplayName;
        
        public bool Hidden;
        
        public bool HiddenSpecified;
        
        public string VersionTime;

        public string Mnemonic;

        public string SpecialAuthoring;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public partial class TOCFamily
    {
        public System.Guid InternalName;

        public System.Guid RevisionId;

        public string LastModifiedTime;

        public System.Guid Library;

        public string DisplayName;

        public string Description;

        public string Manufacturer;

        public string StandardsOrg;

        public System.Guid FromSource;
        
        public bool FromSourceSpecified;
        
        public System.Guid SourceRevisionId;
        
        public bool SourceRevisionIdSpecified;
        
        public System.Guid SourceMoniker;
        
        public bool SourceMonikerSpecified;
        
        public bool SourceActive;
        
        public bool SourceActiveSpecified;
        
        public int HealthStatus;
        
        public bool HealthStatusSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public partial class TOCLibrary
    {
        public System.Guid InternalName;

        public System.Guid RevisionId;
        
        public string DisplayName;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public partial class TableOfContents
    {
        public ProxyContent.Content.TOCLibrary[] Libraries;

        public ProxyContent.Content.TOCFamily[] Families;

        public ProxyContent.Content.TOCCategory[] Categories;

        public string lang;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pcs.autodesk.com/core/contract/data/2007/06")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://pcs.autodesk.com/core/contract/data/2007/06", IsNullable = true)]
    [Serializable]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://pcs.autodesk.com/core/contract/data/2007/06")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://pcs.autodesk.com/core/contract/data/2007/06", IsNullable = true)]
    [Serializable]
    public partial class Value
    {
        
        [System.Xml.Serialization.XmlAttributeAttribute(Namespace="http://www.w3.org/XML/1998/namespace", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public string lang;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value1;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pcs.autodesk.com/core/contract/data/2007/06")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://pcs.autodesk.com/core/contract/data/2007/06", IsNullable=true)]
    [Serializable]
    public partial class CategoryAttribute
    {
        
        public string Name;
        
        public string Value;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pcs.autodesk.com/core/contract/data/2007/06")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://pcs.autodesk.com/core/contract/data/2007/06", IsNullable=true)]
    [Serializable]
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
        
        public System.DateTime LastModDate;
        
        public bool LastModDateSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://pcs.autodesk.com/core/contract/data/2007/06")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://pcs.autodesk.com/core/contract/data/2007/06", IsNullable=true)]
    [Serializable]
    public partial class Domain
    {
        public long Id;
        
        public string Name;
        
        public bool IsVisible;

        public System.Guid Version;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public partial class LibraryInfo
    {
        public string DefaultLanguage;

        public string DisplayVersion;

        public string DisplayName;

        public string Icon;

        public System.Guid LibraryId;

        public string LibraryName;

        public bool ReadOnly;

        public System.Guid RevisionId;

        public string PartitionId;

        public string EffectivePartitionId;

        public CategoryAttribute[] Attributes = new CategoryAttribute[0];
    }
}
