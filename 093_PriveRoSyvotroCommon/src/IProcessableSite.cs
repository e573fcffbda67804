namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Класс интерфейса <see cref="IProcessableSite"/> определяет методы, которые размещают и управляют процессами
	/// <see cref="IProcessable"/>.
	/// </summary>
	public interface IProcessableSite
	{
		/// <summary>
		/// Регистрирует процесс типа <see cref="IProcessable"/>.
		/// </summary>
		void RegisterProcess( IProcessable processable );
		/// <summary>
		/// Отменяет регистрацию процесса <see cref="IProcessable"/>.
		/// </summary>
		void UnregisterProcess( IProcessable processable );
	}
}
