using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drawing_Resource_Transfer_Wizard
{
	/// <summary>
	/// Lists the files (or drawing resources) that were left out, each with the reason.
	/// </summary>
	public class FileListDlg : Form
	{
		public enum ListDlgType
		{
			eFileList,
			eResourceList
		}

		private ListDlgType DlgType = ListDlgType.eFileList;
		private ApprenticeUtil InvAppr;
		private string HelpFile;
		internal ListView ListViewSkippedFiles;
		private Button OKButton;

		public FileListDlg()
		{
			this.ListViewSkippedFiles = new ListView();
			this.OKButton = new Button();
			this.ListViewSkippedFiles.Dock = DockStyle.Fill;
			this.ListViewSkippedFiles.View = View.Details;
			this.ListViewSkippedFiles.FullRowSelect = true;
			this.ListViewSkippedFiles.Columns.Add("Name", 200);
			this.ListViewSkippedFiles.Columns.Add("Reason", 300);
			this.OKButton.Text = "OK";
			this.OKButton.Dock = DockStyle.Bottom;
			this.OKButton.DialogResult = DialogResult.OK;
			this.Controls.Add(this.ListViewSkippedFiles);
			this.Controls.Add(this.OKButton);
			this.AcceptButton = this.OKButton;
			this.ClientSize = new Size(520, 300);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Skipped Files";
			this.HelpRequested += FileListDlg_HelpRequested;
		}

		public void SetInvAppr(ApprenticeUtil Appr)
		{
			this.InvAppr = Appr;
		}

		public void SetDlgType(ListDlgType Type)
		{
			this.DlgType = Type;
			this.Text = Type == ListDlgType.eResourceList ? "Skipped Resources" : "Skipped Files";
		}

		public void SetHelpFile(string File)
		{
			this.HelpFile = File;
		}

		public void SetFont(Font NewFont)
		{
			this.Font = NewFont;
		}

		public void Add(ref string Name, ref string Reason)
		{
			ListViewItem Item = new ListViewItem(Name);
			Item.SubItems.Add(Reason);
			this.ListViewSkippedFiles.Items.Add(Item);
		}

		private void FileListDlg_HelpRequested(object sender, HelpEventArgs e)
		{
			if (this.InvAppr != null)
			{
				string Topic = "DrawingResourceTransferWizard_SkippedFiles.htm";
				this.InvAppr.DisplayHelpTopic(ref this.HelpFile, ref Topic);
			}
			e.Handled = true;
		}
	}
}
