// Stand-in for the OAuth library: the service provider's three OAuth endpoints.
using DotNetOpenAuth.Messaging;

namespace DotNetOpenAuth.OAuth
{
    public class ServiceProviderDescription
    {
        public MessageReceivingEndpoint RequestTokenEndpoint { get; set; }
        public MessageReceivingEndpoint UserAuthorizationEndpoint { get; set; }
        public MessageReceivingEndpoint AccessTokenEndpoint { get; set; }
    }
}
