// Stand-in for the OAuth library: signs requests for a consumer and its tokens. Every request
// carries an OAuth Authorization header with the PLAINTEXT signature (consumer secret & token
// secret, each percent-encoded).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using DotNetOpenAuth.Messaging;
using DotNetOpenAuth.OAuth.ChannelElements;

namespace DotNetOpenAuth.OAuth
{
    public class ConsumerBase
    {
        protected ConsumerBase(ServiceProviderDescription serviceDescription, IConsumerTokenManager tokenManager)
        {
            ServiceProvider = serviceDescription;
            TokenManager = tokenManager;
        }

        public ServiceProviderDescription ServiceProvider { get; private set; }

        public IConsumerTokenManager TokenManager { get; private set; }

        public HttpWebRequest PrepareAuthorizedRequest(MessageReceivingEndpoint endpoint, string accessToken)
        {
            return PrepareRequest(endpoint, accessToken, null);
        }

        public IncomingWebResponse PrepareAuthorizedRequestAndSend(MessageReceivingEndpoint endpoint, string accessToken)
        {
            return new IncomingWebResponse((HttpWebResponse)PrepareAuthorizedRequest(endpoint, accessToken).GetResponse());
        }

        /// <summary>
        /// A request to the endpoint signed with the token (none when null); extra OAuth parameters
        /// go into the header too. A POST or PUT has an empty body until the caller writes one.
        /// </summary>
        protected HttpWebRequest PrepareRequest(MessageReceivingEndpoint endpoint, string token, IDictionary<string, string> oauthParameters)
        {
            string tokenSecret = token == null ? null : ((ITokenManager)TokenManager).GetTokenSecret(token);
            Dictionary<string, string> header = new Dictionary<string, string>(oauthParameters ?? new Dictionary<string, string>());
            header["oauth_consumer_key"] = TokenManager.ConsumerKey;
            if (token != null)
                header["oauth_token"] = token;
            header["oauth_signature_method"] = "PLAINTEXT";
            header["oauth_signature"] = Uri.EscapeDataString(TokenManager.ConsumerSecret) + "&" + Uri.EscapeDataString(tokenSecret ?? "");
            header["oauth_version"] = "1.0";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(endpoint.Location);
            request.Method = endpoint.HttpMethod;
            if (request.Method == "POST" || request.Method == "PUT")
                request.ContentLength = 0;
            request.Headers[HttpRequestHeader.Authorization] = "OAuth " + string.Join(", ",
                header.Select(p => p.Key + "=\"" + Uri.EscapeDataString(p.Value) + "\"").ToArray());
            return request;
        }

        /// <summary>Sends a token request and reads the form-encoded reply.</summary>
        protected static Dictionary<string, string> SendTokenRequest(HttpWebRequest request)
        {
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                System.Collections.Specialized.NameValueCollection values = HttpUtility.ParseQueryString(reader.ReadToEnd());
                return values.AllKeys.ToDictionary(k => k, k => values[k]);
            }
        }
    }
}
