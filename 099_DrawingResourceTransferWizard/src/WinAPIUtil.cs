using System;
using System.Collections;
using System.Windows.Forms;

namespace Drawing_Resource_Transfer_Wizard
{
	/// <summary>
	/// Multi-select file choice: hands back the folder (ending with a separator) and the bare file
	/// names, so that folder + name is each full path.
	/// </summary>
	public class WinAPIUtil
	{
		public bool OpenFileDialog(OpenFileDialog Dialog, IntPtr Owner, int BufferLength, ref string DirName, ref ArrayList FileNames)
		{
			Dialog.Multiselect = true;
			if (Dialog.ShowDialog(Control.FromHandle(Owner)) != DialogResult.OK || Dialog.FileNames.Length == 0)
			{
				return false;
			}
			DirName = System.IO.Path.GetDirectoryName(Dialog.FileNames[0]) + System.IO.Path.DirectorySeparatorChar;
			foreach (string FileName in Dialog.FileNames)
			{
				FileNames.Add(System.IO.Path.GetFileName(FileName));
			}
			return true;
		}
	}
}
