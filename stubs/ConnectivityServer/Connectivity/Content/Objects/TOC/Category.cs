// Stand-in for the data server's table-of-contents category entry.
using System;
using System.Collections;

namespace Connectivity.Content.Objects.TOC
{
    public class Category
    {
        public Guid CategoryId;
        public Guid RevisionId;
        public Guid LibraryId;
        public string DisplayName;
        public bool? Hidden;
        public DateTime LastModified;
        public string RefName;
        public string SpecialAuthoring;
        public ArrayList SubCategories = new ArrayList();
        public ArrayList Families;
        public ArrayList Parameters;
    }
}
