// Stand-in for the data server SDK's security service proxy: signs in to the server its Url names
// (stubs' InMemoryDataServer on this machine) and keeps the session ticket in its security header.
using Connectivity.Proxies.Services;

namespace Autodesk.Connectivity.WebServices
{
    [System.Web.Services.WebServiceBinding(Name = "SecurityServiceSoap", Namespace = "http://AutodeskDM/Services")]
    public class SecurityService : Microsoft.Web.Services3.WebServicesClientProtocol
    {
        public SecurityHeader SecurityHeaderValue;

        public void SignIn(string userName, string userPassword, string knowledgeVault)
        {
            long userId;
            string ticket = InMemoryDataServer.At(Url).SignIn(userName, userPassword, knowledgeVault, out userId);
            SecurityHeaderValue = new SecurityHeader { Ticket = ticket, UserId = userId };
        }

        public void SignOut()
        {
            InMemoryDataServer.At(Url).SignOut(SecurityHeaderValue == null ? null : SecurityHeaderValue.Ticket);
            SecurityHeaderValue = null;
        }
    }
}
