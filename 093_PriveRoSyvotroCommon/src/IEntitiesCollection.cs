using System;
using System.Collections.Generic;

namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Объект коллекции.
	/// </summary>
	public interface IEntitiesCollection : IEnumerable<IEntity>
	{
		/// <summary>
		/// Добавляет элемент в коллекцию
		/// </summary>
		/// <param name="entity">Добавляемый элемент.</param>
		void Add( IEntity entity );

		/// <summary>
		/// Добавляет несколько элементов в коллекцию
		/// </summary>
		/// <param name="entities">Добавляемые элементы.</param>
		void AddRange( IEnumerable<IEntity> entities );

		/// <summary>
		/// Удаляет элемент из коллекции.
		/// </summary>
		/// <param name="entity">Удаленный элемент.</param>
		Boolean Remove( IEntity entity );
	}
}
