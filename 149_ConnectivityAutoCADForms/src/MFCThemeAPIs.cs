using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// Native helpers for window messages and visual themes.
	/// </summary>
	internal class MFCThemeAPIs
	{
		#region Win32 ReferencesMFC
		/// <summary>
		/// wParam and lParam are passed as int, and the result is returned as int.
		/// </summary>
		[DllImport("user32.dll", CharSet=CharSet.Unicode)]
		internal static extern int SendMessage(IntPtr hWnd,	// handle to destination window
			uint Msg,			// message
			int wParam,			// first message parameter
			int lParam);			// second message parameter

		[DllImport("uxtheme.dll", CharSet=CharSet.Unicode)]
		public extern static int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);
		#endregion
		#region Methods

		/// <summary>
		/// Matches only OS version 6.0. Versions 6.1 and later return false.
		/// </summary>
		static public bool IsRunningOnVista()
		{
			OperatingSystem os = System.Environment.OSVersion;
			return (os.Version.Major == 6 && os.Version.Minor == 0);
		}
		
		#endregion
	}
}
