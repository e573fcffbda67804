/*
 * Exception for a terminated process. Every constructor fixes the level at ErrorLevel.Error, so
 * callers cannot choose another level.
 */
using System;

namespace PriveRo.Syvotro.Common
{
   [Serializable]
   public class ProcessTerminatedException : BaseException
   {
        public ProcessTerminatedException() : base(ErrorLevel.Error) {}
        public ProcessTerminatedException(String message) : base(ErrorLevel.Error, message) {}
        public ProcessTerminatedException(String message, Exception innerException) : base(ErrorLevel.Error, message, innerException) {}
   }
}
