namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// Уведомляет об изменениях в коллекциях проекта.
    /// </summary>
    public interface INotifyProjectEntityChanged : INotifyEntityChanged
    {
        /// <summary>
        /// Вызывается после изменения коллекции.
        /// </summary>
        event ProjectEntitiesEventHandler ProjectEntityModified;
    }
}
