using System;

namespace PriveRo.IsdCodecAPI
{
    /// <summary>
    /// IsdCodecApi exceptions.
    /// </summary>
    [Serializable]
    public class IsdCodecApiException : Common.CodecException
    {
        /// <summary>
        /// Creates and initializes an IsdCodecApiException instance with 
        /// the default properties.
        /// </summary>
        public IsdCodecApiException()
        {
        }

        /// <summary>
        /// Creates and initializes an IsdCodecApiException instance with the specified message
        /// using the default properties.
        /// </summary>
        /// <param name="message">Message about error.</param>
        public IsdCodecApiException(string message) : base(message)
        {
        }

        /// <summary>
        /// Creates and initializes an IsdCodecApiException instance with the specified message
        /// and inner exception causing this exception using the default properties.
        /// </summary>
        /// <param name="message">Message about error.</param>
        /// <param name="innerException">Exception causing this exception.</param>
        public IsdCodecApiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
