/*
 * Project model exception for an invalid entity name. It forwards message and inner exception and
 * adds no data.
 */
using System;

namespace PriveRo.Syvotro.Common
{
	[Serializable]
	public class WrongProjectEntityNameException : ProjectModelException
    {
		public WrongProjectEntityNameException()
		{
		}

		public WrongProjectEntityNameException(string message) : base(message)
        {
        }

		public WrongProjectEntityNameException(string message, Exception innerException) : base (message, innerException)
		{
		}
    }
}
