using System;
using System.Runtime.Serialization;

namespace NativeRuntimeSupport
{
    /// <summary>
    /// Exception thrown when OpenMP is running within a CLR host that creates more than one AppDomain.
    /// </summary>
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OpenMPWithMultipleAppdomainsException()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected OpenMPWithMultipleAppdomainsException(
                SerializationInfo info,
                StreamingContext context
            ) : base(info, context)
        {
        }
    }
}
