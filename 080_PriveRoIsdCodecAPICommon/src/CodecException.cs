/*
 * Defines the exception type for codec errors; each constructor passes its message and inner
 * exception on to Exception.
 */
using System;

namespace PriveRo.IsdCodecAPI.Common
{
    [Serializable]
    public class CodecException : Exception
    {
        public CodecException()
        { }

        public CodecException(string message)
            : base(message)
        { }

        public CodecException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
