// Stand-in server: one library as kept in <root>/<name>.library.xml.
using System.Collections.Generic;
using Connectivity.Proxies.Content.ContentServiceProxy;
using Connectivity.Proxies.KnowledgeLibrary.KnowledgeLibraryServiceProxy;

namespace ContentServer
{
    public class LibraryStore
    {
        public KnowledgeLibrary Record;
        public LibraryInfo Info;
        public List<DomainStore> Domains = new List<DomainStore>();
        public List<FamilyStore> Families = new List<FamilyStore>();
    }
}
