// Stand-in: a web-service proxy that can renew its session ticket.
namespace Connectivity.Proxies.Utils
{
    public interface ISecurityService
    {
        void ReSignIn();
    }
}
