// Stand-in for the data server's administration service client.
using Autodesk.Connectivity.WebServices;
using Connectivity.Proxies.Services;
using Connectivity.Proxies.Utils;

namespace Connectivity.Proxies.Admin
{
    public static class AdminServiceMethods
    {
        public static Permis[] GetPermissionsByUserId(SecurityContext secCtxt, long userId)
        {
            DataServerClient client = new DataServerClient("AdminService", secCtxt.RemoteHost);
            client.SecurityHeaderValue = new SecurityHeader();
            client.SecurityHeaderValue.Ticket = secCtxt.Ticket;
            client.SecurityHeaderValue.UserId = secCtxt.UserID;
            return client.GetPermissionsByUserId(userId);
        }
    }
}
