// Stand-in for WSE 3.0's ResponseProcessingException: a response that came back but could not be
// processed; the cause is the inner exception.
using System;

namespace Microsoft.Web.Services3
{
    public class ResponseProcessingException : Exception
    {
        public ResponseProcessingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
