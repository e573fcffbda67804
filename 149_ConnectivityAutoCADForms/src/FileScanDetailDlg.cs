/*
 * Shows scan details in an embedded ViewDetail control and asks the user Yes or No.
 * AppendMessageText, FileScanDetailSelectedIndex and FileScanDetailIndexChanged all forward to
 * that control. Yes closes the dialog with OK and No closes it with Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Connectivity.Common;

namespace Connectivity.AutoCAD.Forms
{
	public class FileScanDetailDlg : Connectivity.Common.CommonDialog
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private ViewDetail FileScanDetails;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Joined with ".htm" in the constructor to form the help keyword of the base dialog.
        /// </summary>
        private static string CheckInFolderTopic = "DLG_HELP_VAULT_CHECKIN_FOLDER";
		
        #region Constructor
		public FileScanDetailDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Must run after InitializeComponent, which is where FileScanDetails is created.
            FileScanDetails.InitCheckinDetails();
			base.HelpKeyword = CheckInFolderTopic + ".htm";
		}
		#endregion Constructor
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region InitializeComponent
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileScanDetailDlg));
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.FileScanDetails = new Connectivity.AutoCAD.Forms.ViewDetail();
			this.SuspendLayout();
			// 
			// btnYes
			// 
			resources.ApplyResources(this.btnYes, "btnYes");
			this.btnYes.Name = "btnYes";
			this.m_helpProviderDialog.SetShowHelp(this.btnYes, ((bool)(resources.GetObject("btnYes.ShowHelp"))));
			this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
			// 
			// btnNo
			// 
			resources.ApplyResources(this.btnNo, "btnNo");
			this.btnNo.Name = "btnNo";
			this.m_helpProviderDialog.SetShowHelp(this.btnNo, ((bool)(resources.GetObject("btnNo.ShowHelp"))));
			this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.m_helpProviderDialog.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// FileScanDetails
			// 
			resources.ApplyResources(this.FileScanDetails, "FileScanDetails");
			this.FileScanDetails.Name = "FileScanDetails";
			this.m_helpProviderDialog.SetShowHelp(this.FileScanDetails, ((bool)(resources.GetObject("FileScanDetails.ShowHelp"))));
			// 
			// FileScanDetailDlg
			// 
			this.AcceptButton = this.btnYes;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnNo;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.FileScanDetails);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.Name = "FileScanDetailDlg";
			this.PersistLocation = true;
			this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ResumeLayout(false);
		}
		#endregion InitializeComponent
		
		#region Public methods
		public void AppendMessageText(string txtMessage)
		{
            FileScanDetails.AppendMessageText(txtMessage);
		}
		#endregion Public methods

		#region Event Handlers
		private void btnYes_Click(object sender, System.EventArgs e)
		{
			// Enter and Esc also reach these handlers, through the AcceptButton and CancelButton
			// set in InitializeComponent.
			Close();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void btnNo_Click(object sender, System.EventArgs e)
		{
			Close();
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
		#endregion Event Handlers

		#region Public Properties
		public int FileScanDetailSelectedIndex
		{
			get{return FileScanDetails.DetailSelectedIndex;}
		}
		#endregion Public Properties

		#region Public Events
		/// <summary>
		/// Forwards subscriptions to the inner control, so handlers are attached to
		/// ViewDetail.DetailIndexChanged itself.
		/// </summary>
		public event EventHandler FileScanDetailIndexChanged
		{
			add{this.FileScanDetails.DetailIndexChanged += value;}
			remove{this.FileScanDetails.DetailIndexChanged -= value;}
		}
		#endregion Public Events
	}
} // namespace
