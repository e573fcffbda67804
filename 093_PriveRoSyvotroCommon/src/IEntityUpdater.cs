namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Объект, обновляющий данные об объекте навигации.
	/// </summary>
	public interface IEntityUpdater
	{
		/// <summary>
		/// Обновляет данные об объекте.
		/// </summary>
		/// <param name="source">Объект.</param>
		/// <param name="action">Действие над объектом.</param>
		void UpdateEntity( IEntity source, EntitiesAction action );

		/// <summary>
		/// Обновляет данные о коллекции объектов.
		/// </summary>
		/// <param name="sourceEntities">Коллекция объектов.</param>
		/// <param name="action">Действие над коллекцией объектов.</param>
		void UpdateEntities( IEntitiesCollection sourceEntities, EntitiesAction action );
	}
}
