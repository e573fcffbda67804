namespace Autodesk.Catalyst.Freeway.UI.ComponentsCommands.Resources
{
    partial class InterferenceProgressDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterferenceProgressDialog));
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mCancelBtn = new System.Windows.Forms.Button();
            this.mProgressLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Step = 1;
            // 
            // mCancelBtn
            // 
            this.mCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mCancelBtn, "mCancelBtn");
            this.mCancelBtn.Name = "mCancelBtn";
            this.mCancelBtn.UseVisualStyleBackColor = true;
            this.mCancelBtn.Click += new System.EventHandler(this.mCancelBtn_Click);
            // 
            // mProgressLabel
            // 
            resources.ApplyResources(this.mProgressLabel, "mProgressLabel");
            this.mProgressLabel.Name = "mProgressLabel";
            // 
            // InterferenceProgressDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelBtn;
            this.Controls.Add(this.mProgressLabel);
            this.Controls.Add(this.mCancelBtn);
            this.Controls.Add(this.mProgressBar);
            this.Name = "InterferenceProgressDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ProgressBar mProgressBar;
        private System.Windows.Forms.Button mCancelBtn;
        private System.Windows.Forms.Label mProgressLabel;
    }
}
