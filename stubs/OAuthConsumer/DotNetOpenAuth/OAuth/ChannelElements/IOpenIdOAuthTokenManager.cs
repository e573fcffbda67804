// Stand-in for the OAuth library: a token manager that can also serve OpenID+OAuth sign-ins (none
// happen through this consumer).
namespace DotNetOpenAuth.OAuth.ChannelElements
{
    public interface IOpenIdOAuthTokenManager
    {
    }
}
