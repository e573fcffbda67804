using System;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
#if !FB
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    public class ACCalculationErrorException : BaseException
    {
        public ACCalculationErrorException(ErrorLevel level)
            : base(level)
        {
        }

        public ACCalculationErrorException(ErrorLevel level, String message)
            : base(level, message)
        {
        }

        public ACCalculationErrorException(
            ErrorLevel level,
            String message,
            Exception innerException)
            : base(level, message, innerException)
        {
        }
    }
}
