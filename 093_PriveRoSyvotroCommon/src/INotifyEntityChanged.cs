namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Объект, уведомляющий об изменениях в коллекциях объектов.
	/// </summary>
	public interface INotifyEntityChanged
	{
		/// <summary>
		/// Вызывается после изменения объекта.
		/// </summary>
		event EntitiesEventHandler EntityModified;
	}
}
