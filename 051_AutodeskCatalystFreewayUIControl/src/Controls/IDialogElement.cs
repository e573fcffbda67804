/*
 * Defines the two calls every dialog element must support: closing and layout.
 */
namespace Autodesk.Catalyst.Freeway.UI.Controls.Common.Controls
{
	public interface IDialogElement
	{
		void PerformClosing();

		void PerformLayout();
	}
}
