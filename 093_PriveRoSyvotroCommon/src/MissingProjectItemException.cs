/*
 * Project model exception for a project item that is absent. It forwards message and inner
 * exception to ProjectModelException and adds no data.
 */
using System;

namespace PriveRo.Syvotro.Common
{
    [Serializable]
    public class MissingProjectItemException : ProjectModelException
    {
        public MissingProjectItemException()
        {
        }

        public MissingProjectItemException(string message) : base(message)
        {
        }

        public MissingProjectItemException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
