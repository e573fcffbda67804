// Stand-in for the data server's content category.
using System;
using System.Collections.Specialized;
using System.Drawing;

namespace Connectivity.Content.Objects
{
    [Serializable]
    public class Category
    {
        public StringDictionary Attributes;
        public CategoryParameter[] ParametersArray;
        public LocalizedNameDictionary DisplayNames;
        public string DisplayName;
        public Guid DisplayNameId;
        public string DomainName;
        public Icon Icon;
        public short Id;
        public Guid InternalName;
        public bool IsDomainCategory;
        public DateTime LastModified;
        public Guid Revision;
        public CategoryList Subcategories;

        [Serializable]
        public class CategoryAttribute
        {
            public CategoryAttribute(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name;
            public string Value;
        }
    }
}
