using System;
using DotNetOpenAuth.Messaging;
using DotNetOpenAuth.OAuth;

namespace ConsumerHelpers.Identity
{
    /// <summary>
    /// Base of the consumers of the identity service's OAuth 1.0 provider. The service's address
    /// comes from the IDENTITY_SERVICE_URL environment variable (e.g. "http://127.0.0.1:8080/").
    /// </summary>
    public class IdentityOAuthConsumer
    {
        /// <summary>
        /// The provider's request token, user authorization and access token endpoints.
        /// </summary>
        protected static ServiceProviderDescription ServiceDescription
        {
            get
            {
                string url = Environment.GetEnvironmentVariable("IDENTITY_SERVICE_URL");
                ServiceProviderDescription description = new ServiceProviderDescription();
                description.RequestTokenEndpoint = new MessageReceivingEndpoint(url + "OAuth/RequestToken", HttpDeliveryMethods.PostRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);
                description.UserAuthorizationEndpoint = new MessageReceivingEndpoint(url + "OAuth/Authorize", HttpDeliveryMethods.GetRequest);
                description.AccessTokenEndpoint = new MessageReceivingEndpoint(url + "OAuth/AccessToken", HttpDeliveryMethods.PostRequest | HttpDeliveryMethods.AuthorizationHeaderRequest);
                return description;
            }
        }
    }
}
