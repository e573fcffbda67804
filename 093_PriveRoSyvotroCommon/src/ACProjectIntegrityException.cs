using System;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
#if !FB
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    public class ACProjectIntegrityException : BaseException
    {
        public ACProjectIntegrityException()
            : base(ErrorLevel.Error)
        {
        }

        public ACProjectIntegrityException(String message)
            : base(ErrorLevel.Error, message)
        {
        }

        public ACProjectIntegrityException(String message, Exception innerException)
            : base(ErrorLevel.Error, message, innerException)
        {
        }
    }
}
