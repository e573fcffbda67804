using System;

namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// Метод обрабатывает событие изменения коллекции.
    /// </summary>
    /// <param name="sender">Объект, вызвавший событие.</param>
    /// <param name="e">Данные о событии.</param>
    public delegate void EntitiesEventHandler(Object sender, EntitiesEventArgs e);
}
