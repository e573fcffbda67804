using System;

namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Данные о событии в коллекции.
	/// </summary>
	public class EntitiesEventArgs : EventArgs
	{
		/// <summary>
		/// The collection that raised the event; it may be null.
		/// </summary>
		IEntitiesCollection collection;
		EntitiesAction action;
		Int32 startIndex;

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="EntitiesEventArgs"/>.
		/// </summary>
		public EntitiesEventArgs( IEntitiesCollection collection, EntitiesAction action )
		{
			this.collection = collection;
			// This type carries no index, so handlers needing a position must use
			// ProjectEntitiesEventArgs.
			this.action = action;
		}

		/// <summary>
		/// Коллекция, вызвавшая событие.
		/// </summary>
		public IEntitiesCollection ProjectEntities
		{
			get { return this.collection; }
		}

		/// <summary>
		/// Действие, вызвавшее событие.
		/// </summary>
		public EntitiesAction Action
		{
			get { return this.action; }
		}
	}
}
