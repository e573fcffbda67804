// Stand-in for the data server's library record.
using System;

namespace Connectivity.Core.Objects
{
    [Serializable]
    public class KnowledgeLibrary
    {
        public long Id;
        public string DatabaseName;
        public Guid LibraryGuid;
        public DateTime CreateDate;
        public long CreateUser;
    }
}
