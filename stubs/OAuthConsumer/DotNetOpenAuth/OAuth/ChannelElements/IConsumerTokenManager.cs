// Stand-in for the OAuth library: where a consumer keeps its key and secret.
namespace DotNetOpenAuth.OAuth.ChannelElements
{
    public interface IConsumerTokenManager
    {
        string ConsumerKey { get; }
        string ConsumerSecret { get; }
    }
}
