// Stand-in for the OAuth library: the access token the provider grants.
namespace DotNetOpenAuth.OAuth.Messages
{
    public class AuthorizedTokenResponse
    {
        public string AccessToken { get; internal set; }
        public string TokenSecret { get; internal set; }
    }
}
