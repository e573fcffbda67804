using System;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Explorer.Document.Controls;

namespace Connectivity.AutoCAD.Forms
{
	/// <summary>
	/// Tree view that ignores checkbox clicks on disabled models and uses the explorer theme on Vista.
	/// </summary>
	public class TreeViewEx : TreeView 
	{
		#region Win32References

		public const int WM_LBUTTONDOWN = 0x201;
		public const int WM_LBUTTONDBLCLK = 0x203;
		public const int TVS_NOHSCROLL = 0x8000;
		public const int TV_FIRST = 0x1100;
		public const int TVM_SETEXTENDEDSTYLE = (TV_FIRST + 44);
		public const int TVM_GETEXTENDEDSTYLE = (TV_FIRST + 45);
		public const int TVS_EX_AUTOHSCROLL = 0x0020;
		public const int TVS_EX_FADEINOUTEXPANDOS = 0x0040;
		public const int GWL_STYLE	= (-16);
		public const int TVS_LINESATROOT = 0x4;
		public const int TVS_HASLINES = 0x0002;

		#endregion

		#region Methods

		protected override CreateParams CreateParams 
		{
			get 
			{
				CreateParams cp = base.CreateParams;

				if (MFCThemeAPIs.IsRunningOnVista()) 
				{
					// The horizontal scrollbar and connecting lines are turned off.
					// OnHandleCreated enables automatic horizontal scrolling instead.
					cp.Style |= TVS_NOHSCROLL;
					cp.Style &= ~TVS_HASLINES;
				}

				return cp;
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			// Extended styles and the theme need a window handle, so this runs after the base
			// call.
			base.OnHandleCreated(e);

			if (MFCThemeAPIs.IsRunningOnVista()) 
			{
				// get the current extended style
				int style = MFCThemeAPIs.SendMessage(this.Handle, TVM_GETEXTENDEDSTYLE, 0, 0);

				// enable the style in combination with current extended style
				style |= (TVS_EX_AUTOHSCROLL | TVS_EX_FADEINOUTEXPANDOS);

				// update new style
				MFCThemeAPIs.SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE, 0, style);

				// This will fix scrolling problem
				MFCThemeAPIs.SetWindowTheme(this.Handle, "explorer", null);
			}
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_LBUTTONDOWN:
				case WM_LBUTTONDBLCLK:
					{
						// LParam packs x in the low word and y in the high word, e.g. 0x00140032
						// gives (50, 20).
						Point point = new Point((int) m.LParam);
						TreeViewHitTestInfo info = this.HitTest(point);
						// Swallowing the click keeps a disabled model's checkbox from toggling. A
						// StateImage hit implies info.Node is set, and its Tag must be an IModel.
						if ((info.Location & TreeViewHitTestLocations.StateImage) != 0 && !((IModel) info.Node.Tag).Enabled)
							return;

						break;
					}
			}

			base.WndProc (ref m);
		}
		#endregion

	}
}
