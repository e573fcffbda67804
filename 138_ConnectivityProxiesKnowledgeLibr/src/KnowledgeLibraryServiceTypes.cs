namespace Connectivity.Proxies.KnowledgeLibrary.KnowledgeLibraryServiceProxy {

    // Data contracts of the knowledge library service, in the shapes KnowledgeLibraryServiceWse
    // sends and receives.

    public partial class SecurityHeader : System.Web.Services.Protocols.SoapHeader {
        public string Ticket;
        public long UserId;
    }

    public partial class KnowledgeLibrary {
        public long Id;
        public string Name;
        public System.Guid LibraryGuid;
        public System.DateTime CreateDate;
        public long CreateUserId;
        public string PartitionId;
    }

    // Types the service's other operations name; no caller reads their members.

    public partial class SiteCompat {
    }

    public partial class LibraryPartition {
    }
}
