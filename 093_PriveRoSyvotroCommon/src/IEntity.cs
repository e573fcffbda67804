using System;

namespace PriveRo.Syvotro.Common
{
    /// <summary>
    /// Элемент CAD-представления карты.
    /// </summary>
	public interface IEntity : ICloneable
    {
		/// <summary>
		/// Уникальный идентификатор элемента.
		/// </summary>
		Int32 ID { get; set; }
		
		/// <summary>
		/// Признак наличия изменений в элементе.
		/// </summary>
		Boolean HasChanges { get; set; }

		/// <summary>
		/// Контейнер.
		/// </summary>
		IEntityHolder EntityHolder { get; set; }
	}
}
