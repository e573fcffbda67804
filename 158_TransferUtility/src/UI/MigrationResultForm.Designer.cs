namespace TransferUtility.UI
{
	partial class MigrationResultForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(MigrationResultForm));
            this.lblResult = new global::System.Windows.Forms.Label();
            this.btnOK = new global::System.Windows.Forms.Button();
            this.lnkReport = new global::System.Windows.Forms.LinkLabel();
            this.lblResultDetail = new global::System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblResult
            // 
            resources.ApplyResources(this.lblResult, "lblResult");
            this.lblResult.Name = "lblResult";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new global::System.EventHandler(this.btnOK_Click);
            // 
            // lnkReport
            // 
            resources.ApplyResources(this.lnkReport, "lnkReport");
            this.lnkReport.Name = "lnkReport";
            this.lnkReport.TabStop = true;
            this.lnkReport.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReport_LinkClicked);
            // 
            // lblResultDetail
            // 
            resources.ApplyResources(this.lblResultDetail, "lblResultDetail");
            this.lblResultDetail.Name = "lblResultDetail";
            // 
            // MigrationResultForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnOK;
            this.Controls.Add(this.lblResultDetail);
            this.Controls.Add(this.lnkReport);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblResult);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MigrationResultForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new global::System.EventHandler(this.MigrationResultForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#endregion

		private global::System.Windows.Forms.Label lblResult;
		private global::System.Windows.Forms.Button btnOK;
		private global::System.Windows.Forms.LinkLabel lnkReport;
		private global::System.Windows.Forms.Label lblResultDetail;
	}
}
