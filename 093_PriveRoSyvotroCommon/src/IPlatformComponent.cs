namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Платформенный компонент.
	/// </summary>
	public interface IPlatformComponent
	{
        /// <summary>
        /// Initialization before the main initialization.
        /// </summary>
        void BeforeInitialize();

        /// <summary>
        /// Выполняет основную инициализацию.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Called in the order BeforeInitialize, Initialize, AfterInitialize.
        /// </summary>
        void AfterInitialize();
		/// <summary>
		/// Вызывается после открытия проекта.
		/// </summary>
        void ProjectOpened();
		/// <summary>
		/// Вызывается перед закрытием проекта.
		/// </summary>
        void ProjectClosing(ClosingArgs args);

        /// <summary>
        /// Follows ProjectClosing only if no handler set CanClose to false.
        /// </summary>
        void ProjectClosed();
	}
}
