// Stand-in for the data server's Windows-authentication service client: signs in as the user
// running this process, without a password.
using System;
using Connectivity.Proxies.Services;
using Connectivity.Proxies.Utils;

namespace Connectivity.Proxies.WinAuth
{
    public static class WinAuthServiceMethods
    {
        public static void Discover(string remoteHost)
        {
            new DataServerClient("WinAuth/WinAuthService", remoteHost).Discover();
        }

        public static SecurityContext SignIn(string knowledgeVault, string remoteHost)
        {
            SecurityContext ctx = new SecurityContext();
            ctx.UserName = Environment.UserName;
            ctx.KnowledgeVault = knowledgeVault;
            ctx.RemoteHost = remoteHost;
            DataServerClient client = new DataServerClient("WinAuth/WinAuthService", remoteHost);
            client.UseDefaultCredentials = true;
            ctx.Ticket = client.SignIn(ctx.UserName, null, knowledgeVault, out ctx.UserID);
            return ctx;
        }
    }
}
