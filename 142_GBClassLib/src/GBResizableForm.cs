using System;
using System.Drawing;
using System.Windows.Forms;

namespace GBClassLib
{
	/// <summary>
	/// Base of the BOM editor windows: a derived form keeps its last bounds and window state in
	/// GBBounds/GBWindowState (static storage in the derived class), so the next window of that
	/// kind opens where the last one was closed.
	/// </summary>
	public abstract class GBResizableForm : Form
	{
		protected abstract Rectangle GBBounds { get; set; }
		protected abstract FormWindowState GBWindowState { get; set; }

		protected override void OnLoad(EventArgs e)
		{
			// An empty rectangle means no window of this kind was closed yet.
			if (!GBBounds.IsEmpty)
			{
				StartPosition = FormStartPosition.Manual;
				Bounds = GBBounds;
				WindowState = GBWindowState;
			}
			base.OnLoad(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// A minimized window is remembered as normal; the normal bounds are kept either way.
			GBWindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
			GBBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
			base.OnFormClosing(e);
		}
	}
}
