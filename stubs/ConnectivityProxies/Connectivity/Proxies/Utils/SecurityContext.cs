// Stand-in for the data server client's session: who signed in, where, and the ticket the server
// issued. An anonymous context carries no ticket.
namespace Connectivity.Proxies.Utils
{
    public class SecurityContext
    {
        public string UserName;
        public string Password;
        public string KnowledgeVault;
        public string RemoteHost;
        public string Ticket;
        public long UserID;

        public static SecurityContext GetAnonymousSecurityContext(string remoteHost)
        {
            SecurityContext ctx = new SecurityContext();
            ctx.RemoteHost = remoteHost;
            return ctx;
        }
    }
}
