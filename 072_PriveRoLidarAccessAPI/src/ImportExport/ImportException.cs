/*
 * Exception type for import failures; all three constructors fix the error level at CriticalError
 * and differ only in message and inner exception.
 */
using System;
using PriveRo.Syvotro.Common;
using PriveRo.LidarAccessAPI.Core;

namespace PriveRo.LidarAccessAPI.ImportExport
{
    [Serializable]
    public class ImportException : BaseException
    {
        #region Constructors
        public ImportException()
            : base(ErrorLevel.CriticalError)
        {
        }

        public ImportException(String message)
            : base(ErrorLevel.CriticalError, message)
        {
        }

        public ImportException(String message, Exception innerException)
            : base(ErrorLevel.CriticalError, message, innerException)
        {
        }
        #endregion 
    }
}
