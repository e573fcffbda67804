/*
 * A modal dialog that asks for a folder name. OK, or Enter through AcceptButton, copies the text
 * box into mFolderName and closes with DialogResult.OK. Cancel closes without copying, so
 * GetFolderName returns the typed text only after OK and an empty string otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Freeway.Properties;
using Autodesk.Catalyst.UI.Controls.Dialog;

namespace Autodesk.Catalyst.Freeway.UI.VaultCommands
{
    public class NewFolderDialog : Autodesk.Catalyst.UI.Controls.Dialog.CommonDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button OKBUTTON;
        private System.Windows.Forms.Button CANCELBUTTON;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewFolderDialog));
            this.OKBUTTON = new System.Windows.Forms.Button();
            this.CANCELBUTTON = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // OKBUTTON
            // 
            this.OKBUTTON.Location = new System.Drawing.Point(114, 75);
            this.OKBUTTON.Name = "OKBUTTON";
            this.OKBUTTON.Size = new System.Drawing.Size(75, 23);
            this.OKBUTTON.TabIndex = 0;
            this.OKBUTTON.Text = Properties.Resources.IDS_LABEL_OK;
            this.OKBUTTON.UseVisualStyleBackColor = true;
            this.OKBUTTON.Click += new System.EventHandler(this.OKBUTTON_Click);
            // 
            // CANCELBUTTON
            // 
            this.CANCELBUTTON.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CANCELBUTTON.Location = new System.Drawing.Point(205, 74);
            this.CANCELBUTTON.Name = "CANCELBUTTON";
            this.CANCELBUTTON.Size = new System.Drawing.Size(75, 23);
            this.CANCELBUTTON.TabIndex = 1;
            this.CANCELBUTTON.Text = Properties.Resources.IDS_LABEL_Cancel;
            this.CANCELBUTTON.UseVisualStyleBackColor = true;
            this.CANCELBUTTON.Click += new System.EventHandler(this.CANCELBUTTON_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = Properties.Resources.IDS_MSG_NewFolder;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(14, 37);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(265, 20);
            this.textBox1.TabIndex = 3;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // NewFolderDialog
            // 
            this.AcceptButton = this.OKBUTTON;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CANCELBUTTON;
            this.ClientSize = new System.Drawing.Size(292, 113);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CANCELBUTTON);
            this.Controls.Add(this.OKBUTTON);
            this.Icon = Autodesk.Catalyst.Freeway.Properties.FreewayResource.Vault_32x32;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewFolderDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = Properties.Resources.IDS_MSG_NewFolder;
            this.Load += new System.EventHandler(this.NewFolderDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Stays empty unless OK is clicked; callers read it through GetFolderName after the dialog
        /// closes.
        /// </summary>
        private string mFolderName = string.Empty;

        public NewFolderDialog()
        {
            InitializeComponent();
        }

        private void OKBUTTON_Click(object sender, EventArgs e)
        {
            // The text is taken exactly as typed, with no trimming or check, so a blank name can
            // still come back with OK.
            mFolderName = textBox1.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CANCELBUTTON_Click(object sender, EventArgs e)
        {
            // Escape also ends up here, because the form's CancelButton is this button.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        public string GetFolderName()
        {
            return mFolderName;
        }

        private void NewFolderDialog_Load(object sender, EventArgs e)
        {
        }
    }
}
