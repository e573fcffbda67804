using System;

namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// Метод обрабатывает событие, содержащее данные об ошибке.
    /// </summary>
    /// <param name="sender">Объект, вызвавший событие.</param>
    /// <param name="e">Данные об ошибке.</param>
    public delegate void ErrorEventHandler(Object sender, ErrorEventArgs e);
}
