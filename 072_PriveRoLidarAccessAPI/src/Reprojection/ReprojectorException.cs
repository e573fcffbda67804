using System;

using PriveRo.Syvotro.Common;

namespace PriveRo.LidarAccessAPI.Reprojection
{
    /// <summary>
    /// Defines exception that occurs on reprojection.
    /// </summary>
    [Serializable]
    public class ReprojectorException : BaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReprojectorException"/> class. 
        /// </summary>
        public ReprojectorException()
            :
            base(ErrorLevel.Error)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReprojectorException"/> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        public ReprojectorException(string message)
            :
            base(ErrorLevel.Error, message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReprojectorException"/> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Inner exception.</param>
        public ReprojectorException(string message, Exception innerException)
            :
            base(ErrorLevel.Error, message, innerException)
        { }
    }
}
