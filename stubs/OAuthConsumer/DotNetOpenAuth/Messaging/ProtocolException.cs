// Stand-in for the OAuth library: a failed protocol step.
using System;

namespace DotNetOpenAuth.Messaging
{
    public class ProtocolException : Exception
    {
        public ProtocolException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
