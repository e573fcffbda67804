namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Объект, хранящий коллекцию.
	/// </summary>
	public interface IEntityHolder
	{
		/// <summary>
		/// Коллекция объектов.
		/// </summary>
		IEntitiesCollection Entities { get; }
	}
}
