/*
 * General exception for project model failures, with the standard three constructors. It derives
 * from Exception rather than BaseException, so it carries no ErrorLevel.
 */
using System;

namespace PriveRo.Syvotro.Common
{
	[Serializable]
    public class ProjectModelException : Exception
    {
        public ProjectModelException()
        {
        }

        public ProjectModelException(string message) : base(message)
        {
        }
        
        public ProjectModelException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
