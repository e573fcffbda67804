// Stand-in for the data server's security service client: user name and password sign-in.
using Connectivity.Proxies.Services;
using Connectivity.Proxies.Utils;

namespace Connectivity.Proxies.Security
{
    public static class SecurityServiceMethods
    {
        public static void Discover(string remoteHost)
        {
            new DataServerClient("SecurityService", remoteHost).Discover();
        }

        public static SecurityContext SignIn(string userName, string userPassword, string knowledgeVault, string remoteHost)
        {
            SecurityContext ctx = new SecurityContext();
            ctx.UserName = userName;
            ctx.Password = userPassword;
            ctx.KnowledgeVault = knowledgeVault;
            ctx.RemoteHost = remoteHost;
            ReSignIn(ctx);
            return ctx;
        }

        /// <summary>Signs in again with the context's credentials and stores the new ticket in it.</summary>
        public static void ReSignIn(SecurityContext ctx)
        {
            ctx.Ticket = new DataServerClient("SecurityService", ctx.RemoteHost).SignIn(ctx.UserName, ctx.Password, ctx.KnowledgeVault, out ctx.UserID);
        }
    }
}
