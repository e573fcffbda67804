using System;

namespace PriveRo.Syvotro.Common
{
#if !FB
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    [Serializable()]
    public class ACFileLockedException : BaseException
    {
        public ACFileLockedException()
            : base(ErrorLevel.Error)
        {
        }

        public ACFileLockedException(String message)
            : base(ErrorLevel.Error, message)
        {
        }

        public ACFileLockedException(String message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException)
        {
        }
    }
}
