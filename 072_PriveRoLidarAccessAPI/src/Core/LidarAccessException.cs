/*
 * Exception type this API uses to wrap unexpected failures. Every constructor sets the
 * BaseException error level to Warning.
 */
using System;

using PriveRo.Syvotro.Common;

namespace PriveRo.LidarAccessAPI.Core
{
    [Serializable]
    public class LidarAccessException: BaseException
    {
        public LidarAccessException(): base(ErrorLevel.Warning)
        {
        }

        public LidarAccessException(string message): base(ErrorLevel.Warning, message)
        {
        }

        public LidarAccessException(string message, Exception innerException): base(ErrorLevel.Warning, message, innerException)
        {
        }
    }
}
