using System.Drawing;

using Autodesk.Catalyst.Freeway.UI.Controls.ContextMenu.Manager;
using Window = Autodesk.Catalyst.Components.Framework.Objects.Window;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
	/// <summary>
	/// The browser's context-menu window: the context menu's pop-up window opened at a point of the
	/// browser's window (BrowserContextMenu fills it with ribbon controls and listens to its clicks).
	/// </summary>
	public class BrowserCtxMenuWindow : CtxMenuWindow
	{
		public BrowserCtxMenuWindow(Point location, Window window)
			: base(location, window)
		{
		}
	}
}
