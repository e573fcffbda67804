// Stand-in for the OAuth library: the consumer of a desktop program, which shows the user the
// authorization page and gets back the verifier the page gives out ("oob" callback).
using System;
using System.Collections.Generic;
using System.Linq;
using DotNetOpenAuth.OAuth.ChannelElements;
using DotNetOpenAuth.OAuth.Messages;

namespace DotNetOpenAuth.OAuth
{
    public class DesktopConsumer : ConsumerBase
    {
        public DesktopConsumer(ServiceProviderDescription serviceDescription, IConsumerTokenManager tokenManager)
            : base(serviceDescription, tokenManager)
        {
        }

        /// <summary>
        /// Gets a request token and returns the page where the user authorizes it.
        /// </summary>
        public Uri RequestUserAuthorization(IDictionary<string, string> requestParameters, IDictionary<string, string> redirectParameters, out string requestToken)
        {
            Dictionary<string, string> oauth = new Dictionary<string, string>(requestParameters ?? new Dictionary<string, string>());
            oauth["oauth_callback"] = "oob";
            Dictionary<string, string> reply = SendTokenRequest(PrepareRequest(ServiceProvider.RequestTokenEndpoint, null, oauth));
            requestToken = reply["oauth_token"];
            ((ITokenManager)TokenManager).StoreNewRequestToken(requestToken, reply["oauth_token_secret"]);

            Dictionary<string, string> query = new Dictionary<string, string>(redirectParameters ?? new Dictionary<string, string>());
            query["oauth_token"] = requestToken;
            UriBuilder page = new UriBuilder(ServiceProvider.UserAuthorizationEndpoint.Location);
            page.Query = string.Join("&", query.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)).ToArray());
            return page.Uri;
        }

        /// <summary>
        /// Exchanges the authorized request token and the verifier for an access token.
        /// </summary>
        public AuthorizedTokenResponse ProcessUserAuthorization(string requestToken, string verifier)
        {
            Dictionary<string, string> oauth = new Dictionary<string, string>();
            oauth["oauth_verifier"] = verifier;
            Dictionary<string, string> reply = SendTokenRequest(PrepareRequest(ServiceProvider.AccessTokenEndpoint, requestToken, oauth));
            AuthorizedTokenResponse response = new AuthorizedTokenResponse();
            response.AccessToken = reply["oauth_token"];
            response.TokenSecret = reply["oauth_token_secret"];
            ((ITokenManager)TokenManager).ExpireRequestTokenAndStoreNewAccessToken(TokenManager.ConsumerKey, requestToken, response.AccessToken, response.TokenSecret);
            return response;
        }
    }
}
