namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Абстрактная сущность, работающая с командами.
	/// </summary>
	public interface ICommandHolder
	{
		/// <summary>
		/// Команда, связанная с сущностью.
		/// </summary>
		ICommand Command { get; set; }
	}
}
