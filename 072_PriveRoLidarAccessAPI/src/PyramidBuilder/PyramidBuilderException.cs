using System;

using PriveRo.Syvotro.Common;

namespace PriveRo.LidarAccessAPI.PyramidBuilder
{
    /// <summary>
    /// Defines PyramidBuilder exception.
    /// </summary>
    [Serializable]
    public class PyramidBuilderException : BaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PyramidBuilderException"/> class. 
        /// </summary>
        public PyramidBuilderException()
            :
            base(ErrorLevel.Error)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PyramidBuilderException"/> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        public PyramidBuilderException(string message)
            :
            base(ErrorLevel.Error, message)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PyramidBuilderException"/> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        /// <param name="innerException">Inner exception.</param>
        public PyramidBuilderException(string message, Exception innerException)
            :
            base(ErrorLevel.Error, message, innerException)
        { }
    }
}
