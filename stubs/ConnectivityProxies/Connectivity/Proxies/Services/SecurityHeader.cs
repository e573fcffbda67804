// Stand-in: the session ticket header the data server's services read.
using System.Web.Services.Protocols;

namespace Connectivity.Proxies.Services
{
    public class SecurityHeader : SoapHeader
    {
        public string Ticket;
        public long UserId;
    }
}
