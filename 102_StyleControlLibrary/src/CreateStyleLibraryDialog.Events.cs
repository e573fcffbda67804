namespace StyleControlLibrary
{

	#region Imports

	using Autodesk.JalbeMex.StyleManager;
	using System;
	using System.Windows.Forms;

	#endregion


	public partial class CreateStyleLibraryDialog
	{

		private void Dialog_Load(object sender, EventArgs e)
		{
			// The library list is filled here, once the style manager's name map is ready.
			StyleLibraryComboBox.InitStyleLibraryComboBoxes();
			this.CreationMethodComboBox.SelectedIndex = (int)CreationMethodEnum.CopyExistingLibrary;
		}

		private void CreationMethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A source library is only chosen when an existing library is copied.
			bool copyExisting = this.CreationMethodComboBox.SelectedIndex == (int)CreationMethodEnum.CopyExistingLibrary;
			this.SourceLibraryLabel.Enabled = copyExisting;
			this.SourceLibraryComboBox.Enabled = copyExisting;
			this.SourceLibraryButton.Enabled = copyExisting;
		}

		private void HelpButton_Click(object sender, EventArgs e)
		{
			string helpFileName = Utilities.HelpFileName;
			string helpPage = HelpPage;
			Utilities.DisplayHelpTopic(ref helpFileName, ref helpPage);
		}

		private void MyBase_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.HelpButton_Click(sender, hlpevent);
			hlpevent.Handled = true;
		}

		private void ShowWarningMessage(ref string warningKey)
		{
			string strErrorMessageText = StyleLibraryCommon.StyleResources.GetString(warningKey);
			string strErrorMessageCaption = StyleLibraryCommon.StyleResources.GetString("IDS_STYLE_LIBRARY_WARNING_CAPTION");
			MessageBox.Show(strErrorMessageText, strErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

	}
}
