// Stand-in server: a category domain of a library with its root categories.
using Connectivity.Proxies.Content.ContentServiceProxy;

namespace ContentServer
{
    public class DomainStore
    {
        public Domain Domain;
        public Category[] Categories = new Category[0];
    }
}
