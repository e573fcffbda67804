/*
 * Enumerable set of commands that supports adding but not removal.
 */
using System.Collections.Generic;

namespace PriveRo.Syvotro.Common
{
	public interface ICommandCollection : IEnumerable<ICommand>
	{
		void Add( ICommand command );
	}
}
