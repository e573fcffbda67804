using System;

using System.ComponentModel;

namespace PriveRo.Syvotro.Common
{
	/// <summary>
	/// Интерфейс, реализуемый плагином, который поддерживает безопасное выполнение в отдельном потоке
	/// специализированного метода через асинхронный метод планирования <see cref="RunAsync"/> и <see cref="CancelAsync"/>.
	/// </summary>
	public interface IProcessable : IDisposable
	{
		/// <summary>
		/// Указывает, что запрошена отмена в асинхронной операции.
		/// </summary>
		Boolean CancellationPending { get; }

		/// <summary>
		/// Указывает, выполняет ли в настоящее время процесс обработки.
		/// </summary>
		Boolean IsBusy { get; }

		/// <summary>
		/// Указывает, поддерживает ли процесс обработки создание отчетов о ходе выполнения.
		/// </summary>
		Boolean ReportsProgress { get; }

		/// <summary>
		/// Указывает, поддерживает ли процесс обработки запросы на отмену.
		/// </summary>
		Boolean SupportsCancelation { get; }

		/// <summary>
		/// Процесс обработки
		/// </summary>
		String Name { get; }

		/// <summary>
		/// Readable description to show next to Name.
		/// </summary>
		String Description { get; }

		/// <summary>
		/// Генерируется, когда запускается процесс выполнения.
		/// </summary>
		event EventHandler ProcessStarted;

		/// <summary>
		/// Генерируется, когда выполнение процесса обработки завершено, прервано или вызвало исключение.
		/// </summary>
		event RunWorkerCompletedEventHandler ProcessCompleted;

		/// <summary>
		/// Генерируется, когда вызывается метод ReportProgress, предпочтительно анимировать <seealso cref="System.Windows.Forms.ProgressBar"/>.
		/// </summary>
		event ProgressChangedEventHandler ProgressChanged;

		/// <summary>
		/// Начинает выполнение фонового процесса.
		/// Генерирует исключение, если процесс уже выполняется.
		/// </summary>
		void RunAsync();

		/// <summary>
		/// Запрашивает отмену фонового процесса.
		/// </summary>
		void CancelAsync();

		/// <summary>
		/// Генерирует событие <see cref="ProgressChanged"/>, вызывая ProgressChangedEventHandler делегата в потоке пользовательского интерфейса.
		/// </summary>
		/// <param name="percentProgress"></param>
		void ReportProgress( Int32 percentProgress );
	}
}
