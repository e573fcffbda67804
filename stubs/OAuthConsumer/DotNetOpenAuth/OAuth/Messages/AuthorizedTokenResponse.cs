// Stand-in for the OAuth library: the access token the provider grants, with any extra data.
using System.Collections.Generic;

namespace DotNetOpenAuth.OAuth.Messages
{
    public class AuthorizedTokenResponse
    {
        public string AccessToken { get; internal set; }
        public string TokenSecret { get; internal set; }
        public IDictionary<string, string> ExtraData { get; internal set; }
    }
}
