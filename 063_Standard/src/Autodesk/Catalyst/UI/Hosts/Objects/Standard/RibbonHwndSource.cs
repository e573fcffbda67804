/*
 * An HwndSource that installs a message hook when it is constructed. Message 135 is marked handled
 * and answered with 4; every other message returns zero unhandled. If adding the hook throws, the
 * source disposes itself.
 */
using System;
using System.Windows.Interop;

namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
	public class RibbonHwndSource : HwndSource
	{
		private IntPtr HwndHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			if (msg == 135)
			{
				handled = true;
				return new IntPtr(4);
			}
			return IntPtr.Zero;
		}

		public RibbonHwndSource(HwndSourceParameters param)
			: base(param)
		{
			bool flag = false;
			try
			{
				AddHook(HwndHook);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					Dispose();
				}
			}
		}
	}
}
