/*
 * Shows check-in details to the user by hosting a ViewDetail control, passing appended message
 * text to it and exposing its detail view mode index and change event. The only close path set up
 * here is lblOK, which is the accept button and closes the dialog when clicked.
 */
using System;
using System.Windows.Forms;

namespace Connectivity.AutoCAD.Forms
{
    /// <summary>
    /// This class provides interface for ACAD AddIn to display File Check In status to the user.
    /// </summary>
    public class CheckInDetailDlg : Connectivity.Common.CommonDialog
    {
        // Auto Genrated code
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button lblOK;
        private ViewDetail CheckinDetails;
        private System.ComponentModel.Container components = null;

        public CheckInDetailDlg()
            : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because CheckinDetails is only created there.
            CheckinDetails.InitCheckinDetails();
        }

        /// <summary>
        /// Function to append message text to the check in details.
        /// </summary>
        /// <param name="txtMessage">Missing file details</param>
        public void AppendMessageText(string txtMessage)
        {
            // The text goes straight to the inner ViewDetail; nothing is buffered in this dialog.
            CheckinDetails.AppendMessageText(txtMessage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows_Form_Auto_Genrated_Functions
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckInDetailDlg));
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblOK = new System.Windows.Forms.Button();
            this.CheckinDetails = new ViewDetail();
            this.SuspendLayout();
            // 
            // btnContinue
            // 
            resources.ApplyResources(this.btnContinue, "btnContinue");
            this.btnContinue.Name = "btnContinue";
            this.m_helpProviderDialog.SetShowHelp(this.btnContinue, ((bool)(resources.GetObject("btnContinue.ShowHelp"))));
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.m_helpProviderDialog.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            // 
            // lblOK
            // 
            resources.ApplyResources(this.lblOK, "lblOK");
            this.lblOK.Name = "lblOK";
            this.m_helpProviderDialog.SetShowHelp(this.lblOK, ((bool)(resources.GetObject("lblOK.ShowHelp"))));
            this.lblOK.Click += new System.EventHandler(this.lblOK_Click);
            // 
            // CheckinDetails
            // 
            resources.ApplyResources(this.CheckinDetails, "CheckinDetails");
            this.CheckinDetails.Name = "CheckinDetails";
            this.m_helpProviderDialog.SetShowHelp(this.CheckinDetails, ((bool)(resources.GetObject("CheckinDetails.ShowHelp"))));
            // 
            // CheckInDetailDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.lblOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.CheckinDetails);
            this.Controls.Add(this.lblOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.m_helpProviderDialog.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "CheckInDetailDlg";
            this.PersistLocation = true;
            this.m_helpProviderDialog.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ResumeLayout(false);
        }
        #endregion

        private void lblOK_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Function to get latest selected detail view mode 
        /// </summary>
        public int CheckinDetailSelectedIndex
        {
            get { return CheckinDetails.DetailSelectedIndex; }
        }
        /// <summary>
        /// Event for detail view mode changed
        /// </summary>
        public event EventHandler CheckinDetailIndexChanged
        {
            // Handlers are attached to the inner control's event, so removing one needs the same
            // delegate instance that was added.
            add { CheckinDetails.DetailIndexChanged += value; }
            remove { CheckinDetails.DetailIndexChanged -= value; }
        }
    }
}
