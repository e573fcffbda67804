using System;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
#if FULL
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    public class ACSolverException : Exception
    {
        public ACSolverException()
        { }

        public ACSolverException(string message)
            : base(message)
        { }
    }

    [Serializable]
#if FULL
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    public class ACNullDataException : ACSolverException
    {
        public ACNullDataException()
        { }

        public ACNullDataException(string message)
            : base(message)
        { }
    }

    [Serializable]
#if FULL
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    public class ACOldSolverException : ACSolverException
    {
        public ACOldSolverException()
        { }

        public ACOldSolverException(string message)
            : base(message)
        { }
    }

    [Serializable]
#if FULL
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    public class ACUnexpectedDataException : ACSolverException
    {
        public ACUnexpectedDataException()
        { }

        public ACUnexpectedDataException(string message)
            : base(message)
        { }
    }

    [Serializable]
#if FULL
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    public class ACSolutionNotExistsException : ACSolverException
    {
        public ACSolutionNotExistsException()
        { }

        public ACSolutionNotExistsException(string message)
            : base(message)
        { }
    }

    [Serializable]
#if FULL
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    public class ACUnhandledException : ACSolverException
    {
        public ACUnhandledException()
        { }

        public ACUnhandledException(string message)
            : base(message)
        { }
    }

    [Serializable]
#if FULL
    [System.Reflection.Obfuscation(ApplyToMembers = true, Exclude = false)]
#endif
    public class ACCalculationCanceledException : ACSolverException
    {
        public ACCalculationCanceledException()
        { }

        public ACCalculationCanceledException(string message)
            : base(message)
        { }
    }
}
