using System.Collections.Generic;

namespace ConsumerHelpers.TokenManagers
{
    /// <summary>
    /// Keeps the consumer credentials and the tokens with their secrets for the life of the
    /// process only.
    /// </summary>
    public class InMemoryTokenManager : ITokenManager
    {
        private readonly Dictionary<string, string> _tokensAndSecrets = new Dictionary<string, string>();

        public string ConsumerKey { get; set; }

        public string ConsumerSecret { get; set; }

        /// <summary>
        /// Null for a token this manager does not hold.
        /// </summary>
        public string GetTokenSecret(string token)
        {
            string secret;
            _tokensAndSecrets.TryGetValue(token, out secret);
            return secret;
        }

        public void StoreNewRequestToken(string requestToken, string requestTokenSecret)
        {
            _tokensAndSecrets[requestToken] = requestTokenSecret;
        }

        public void ExpireRequestTokenAndStoreNewAccessToken(string consumerKey, string requestToken, string accessToken, string accessTokenSecret)
        {
            _tokensAndSecrets.Remove(requestToken);
            _tokensAndSecrets[accessToken] = accessTokenSecret;
        }
    }
}
