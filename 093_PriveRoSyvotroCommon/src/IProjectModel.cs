using System;

namespace PriveRo.Syvotro.Common
{

	/// <summary>
	/// Представляет проект.
	/// </summary>
	public interface IProjectModel : 
		IProjectEntityUpdater, IEntityUpdater, 
		IPlatformComponent, 
		INotifyProjectEntityChanged, INotifyEntityChanged, 
		IDisposable
	{
		/// <summary>
		/// Наименование проекта.
		/// </summary>
		String Name { get; set; }
		
		/// <summary>
		/// Проект открыт.
		/// </summary>
		Boolean IsOpened { get; }

		/// <summary>
		/// Признак изменений пространственных данных.
		/// </summary>
		Boolean HasSpatialDataChanges { get; }

		/// <summary>
		/// Путь к файлу с настройками проекта.
		/// </summary>
		String SettingsPath { get; set; }

		/// <summary>
		/// Путь к файлу с данными.
		/// </summary>
		String DataPath { get; set; }

		/// <summary>
		/// Путь к файлу со списком тем проекта о карте.
		/// </summary>
		String ThemesPath { get; set; }

		/// <summary>
		/// Событие, вызываемое после открытия проекта.
		/// </summary>
		event ErrorEventHandler Opened;
		
		/// <summary>
		/// Событие, вызываемое после закрытия проекта.
		/// </summary>
		event EventHandler	Closed;

		/// <summary>
		/// Коллекция объектов, входящих в состав проекта.
		/// </summary>
		IProjectEntitiesCollection ProjectEntities { get; }
		
		/// <summary>
		/// Открывает проект.
		/// </summary>
		void Open();

		/// <summary>
		/// Закрывает проект.
		/// </summary>
		void Close();

		/// <summary>
		/// Обновляет данные об объекте.
		/// </summary>
		/// <param name="entityUID">Уникальный идентификатор объекта.</param>
		void Refresh( Guid entityUID );
	}
}
