// Stand-in for the data server's library information.
using System;
using System.Collections.Specialized;
using System.Drawing;

namespace Connectivity.Content.Objects
{
    [Serializable]
    public class LibraryInfo
    {
        public Image Icon;
        public bool IsReadOnly;
        public string LibraryName;
        public Guid LibraryId;
        public Guid RevisionId;
        public string DefaultLanguage;
        public string DisplayVersion;
        public string DisplayName;
        public string PartitionId;
        public string EffectivePartitionId;
        public StringDictionary Attributes = new StringDictionary();
    }
}
