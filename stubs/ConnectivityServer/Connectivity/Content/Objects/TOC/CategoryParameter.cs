// Stand-in for the data server's table-of-contents category parameter entry.
using System;
using System.Collections;

namespace Connectivity.Content.Objects.TOC
{
    public class CategoryParameter
    {
        public Guid CatParamId;
        public Guid BaseParamId;
        public string DisplayName;
        public string RefName;
        public string UnitType;
        public string DataType;
        public string AppliesToMember;
        public bool DefOnly;
        public bool Indexed;
        public bool Optional;
        public bool Repeatable;
        public bool Localized;
        public ArrayList SubParameters;
    }
}
