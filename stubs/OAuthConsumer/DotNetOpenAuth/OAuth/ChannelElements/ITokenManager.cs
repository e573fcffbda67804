// Stand-in for the OAuth library: where the request and access tokens and their secrets are kept.
namespace DotNetOpenAuth.OAuth.ChannelElements
{
    public interface ITokenManager
    {
        string GetTokenSecret(string token);
        void StoreNewRequestToken(string requestToken, string requestTokenSecret);
        void ExpireRequestTokenAndStoreNewAccessToken(string consumerKey, string requestToken, string accessToken, string accessTokenSecret);
    }
}
