// Stand-in for the OAuth library: how a message goes to an endpoint.
using System;

namespace DotNetOpenAuth.Messaging
{
    [Flags]
    public enum HttpDeliveryMethods
    {
        AuthorizationHeaderRequest = 0x1,
        PostRequest = 0x2,
        GetRequest = 0x4,
        PutRequest = 0x8,
        DeleteRequest = 0x10
    }
}
