// Stand-in for the data server's category parameter.
using System;
using System.Collections.Specialized;

namespace Connectivity.Content.Objects
{
    [Serializable]
    public class CategoryParameter
    {
        public StringDictionary Attributes;
        public Guid BaseParamName;
        public CategoryParameter[] SubParametersArray;
        public LocalizedNameDictionary DisplayNames;
        public string DisplayName;
        public Guid DisplayNameId;
        public Guid InternalName;
        public bool IsDefinitionOnly;
        public bool IsLocalizable;
        public bool IsModifier;
        public bool IsOptional;
        public bool NoIndex;
        public string Type;
    }
}
