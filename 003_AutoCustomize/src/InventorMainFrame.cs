/*
 * Wraps a raw window handle as an IWin32Window so WinForms dialogs can be parented to Inventor's
 * window.
 */
using System;
using System.Windows.Forms;

namespace AutoCustomize
{
	public class InventorMainFrame : IWin32Window
	{
		long m_hWnd;
		public InventorMainFrame(long hWnd)
		{
			m_hWnd = hWnd;
		}
		public IntPtr Handle
		{
			get
			{
				return new IntPtr(m_hWnd);
			}
		}

	}
}
