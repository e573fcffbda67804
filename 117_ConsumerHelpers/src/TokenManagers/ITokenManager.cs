/*
 * Merges three token-manager interfaces into one contract and adds settable consumer key and
 * secret.
 */
using ConsumerHelpers.TokenManagers;
using DotNetOpenAuth.OAuth.ChannelElements;

namespace ConsumerHelpers.TokenManagers
{
    public interface ITokenManager : IConsumerTokenManager, DotNetOpenAuth.OAuth.ChannelElements.ITokenManager, IOpenIdOAuthTokenManager
    {
        /// <summary>
        /// The storage consumer sets both credentials right after the factory creates the manager,
        /// before building its OAuth consumer.
        /// </summary>
        string ConsumerKey { get; set; }
        string ConsumerSecret { get; set; }
    }
}
