/*
 * Checks the new style name when the dialog closes. On load, the new-name box is filled with the
 * current name and fully selected. On an OK close, the name is trimmed, and if nothing is left the
 * dialog shows a localized warning, restores the original name and cancels the close. Message text
 * is read from the style-manager resource set through SafeLoadString.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Autodesk.JalbeMex.StyleManager;

namespace StyleLibraryManager {

public partial class RenameStyleDialog : System.Windows.Forms.Form {
	private void Dialog_Load(object sender, System.EventArgs e)
	{
		this.NewNameTextBox.Text = this.CurrentNameTextBox.Text;
		this.NewNameTextBox.Focus();
		this.NewNameTextBox.SelectAll();
	}
	
	private void Dialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
	{
		string title = string.Empty;
		string message = string.Empty;
		
		// Only OK closes are validated, so Cancel or the close box dismisses the dialog with
		// whatever text is present.
		if (this.DialogResult != DialogResult.OK)
			return;

		// The trimmed value is written back, so a caller reading NewNameTextBox after OK gets it:
		// "  Steel " becomes "Steel", and "   " becomes empty and is rejected.
		this.NewNameTextBox.Text = this.NewNameTextBox.Text.Trim();
		if (string.Compare(this.NewNameTextBox.Text, string.Empty) == 0) {
			string resourceName = "RenameStyleInvalidMessage";
			string item0 = string.Empty;
			string item1 = string.Empty;
			string item2 = string.Empty;
			message = SafeLoadString(ref resourceName, ref item0, ref item1, ref item2);
			resourceName = "StyleRenameFailedCaption";
			item0 = string.Empty;
			item1 = string.Empty;
			item2 = string.Empty;
			title = SafeLoadString(ref resourceName, ref item0, ref item1, ref item2);
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			this.NewNameTextBox.Text = this.CurrentNameTextBox.Text;
			this.NewNameTextBox.Focus();
			this.NewNameTextBox.SelectAll();
			// Cancelling the close keeps the dialog open, with the restored name selected for
			// another try.
			e.Cancel = true;
			return;
		}

	}
	
	private static string SafeLoadString(ref string strName, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValue("")] ref string item0, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValue("")] ref string item1, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValue("")] ref string item2)
	{
		
		// The resource manager is put in a local because Utilities.SafeLoadString takes it by ref.
		System.Resources.ResourceManager oRes = StyleManager.StyleResources;
		return Utilities.SafeLoadString(ref oRes, ref strName, ref item0, ref item1, ref item2);
	}
	
}
}
