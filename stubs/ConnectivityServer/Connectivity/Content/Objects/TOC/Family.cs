// Stand-in for the data server's table-of-contents family entry, with its source link.
using System;

namespace Connectivity.Content.Objects.TOC
{
    [Serializable]
    public class Family
    {
        public Guid FamilyId;
        public Guid RevisionId;
        public Guid LibraryId;
        public DateTime LastModified;
        public string DisplayName;
        public string Description;
        public string Manufacturer;
        public string StandardsOrg;
        public int? HealthStatus;
        public Guid SourceLibId;
        public Guid SourceFamilyId;
        public Guid SourceRevId;
        public bool SourceActive;
    }
}
