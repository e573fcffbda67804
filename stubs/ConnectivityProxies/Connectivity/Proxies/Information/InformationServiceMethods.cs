// Stand-in for the data server's information service client: what server answers at a host and
// which products (with versions) it runs.
using Autodesk.Connectivity.WebServices;
using Connectivity.Proxies.Services;

namespace Connectivity.Proxies.Information
{
    public static class InformationServiceMethods
    {
        public static void Discover(string remoteHost)
        {
            new DataServerClient("InformationService", remoteHost).Discover();
        }

        public static string GetServerName(string remoteHost)
        {
            return new DataServerClient("InformationService", remoteHost).GetServerName();
        }

        public static Product[] GetSupportedProducts(string remoteHost)
        {
            return new DataServerClient("InformationService", remoteHost).GetSupportedProducts();
        }
    }
}
