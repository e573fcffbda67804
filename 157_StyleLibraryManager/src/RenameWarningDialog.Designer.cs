using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace StyleLibraryManager
{
    [DesignerGenerated()]
    public partial class RenameWarningDialog : Form
    {

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private IContainer components;

        internal virtual System.Windows.Forms.CheckBox DoNotAskCheckBox { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal virtual System.Windows.Forms.Button YesButton { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal virtual System.Windows.Forms.Button NoButton { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal virtual System.Windows.Forms.Label WarningLabel { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }
        internal virtual System.Windows.Forms.PictureBox WarningIcon { get; [MethodImpl(MethodImplOptions.Synchronized)] set; }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(RenameWarningDialog));
            this.WarningLabel = new System.Windows.Forms.Label();
            this.WarningIcon = new System.Windows.Forms.PictureBox();
            this.DoNotAskCheckBox = new System.Windows.Forms.CheckBox();
            this.YesButton = new System.Windows.Forms.Button();
            this.NoButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            //WarningLabel
            //
            this.WarningLabel.AccessibleDescription = resources.GetString("WarningLabel.AccessibleDescription");
            this.WarningLabel.AccessibleName = resources.GetString("WarningLabel.AccessibleName");
            this.WarningLabel.Anchor = (System.Windows.Forms.AnchorStyles)Conversions.ToInteger(resources.GetObject("WarningLabel.Anchor"));
            this.WarningLabel.AutoSize = Conversions.ToBoolean(resources.GetObject("WarningLabel.AutoSize"));
            this.WarningLabel.CausesValidation = false;
            this.WarningLabel.Dock = (System.Windows.Forms.DockStyle)Conversions.ToInteger(resources.GetObject("WarningLabel.Dock"));
            this.WarningLabel.Enabled = Conversions.ToBoolean(resources.GetObject("WarningLabel.Enabled"));
            this.WarningLabel.Font = (System.Drawing.Font)resources.GetObject("WarningLabel.Font");
            this.WarningLabel.Image = (System.Drawing.Image)resources.GetObject("WarningLabel.Image");
            this.WarningLabel.ImageAlign = (System.Drawing.ContentAlignment)Conversions.ToInteger(resources.GetObject("WarningLabel.ImageAlign"));
            this.WarningLabel.ImageIndex = Conversions.ToInteger(resources.GetObject("WarningLabel.ImageIndex"));
            this.WarningLabel.ImeMode = (System.Windows.Forms.ImeMode)Conversions.ToInteger(resources.GetObject("WarningLabel.ImeMode"));
            this.WarningLabel.Location = (System.Drawing.Point)(resources.GetObject("WarningLabel.Location") ?? new System.Drawing.Point());
            this.WarningLabel.Name = "WarningLabel";
            this.WarningLabel.RightToLeft = (System.Windows.Forms.RightToLeft)Conversions.ToInteger(resources.GetObject("WarningLabel.RightToLeft"));
            this.WarningLabel.Size = (System.Drawing.Size)(resources.GetObject("WarningLabel.Size") ?? new System.Drawing.Size());
            this.WarningLabel.TabIndex = Conversions.ToInteger(resources.GetObject("WarningLabel.TabIndex"));
            this.WarningLabel.Text = resources.GetString("WarningLabel.Text");
            this.WarningLabel.TextAlign = (System.Drawing.ContentAlignment)Conversions.ToInteger(resources.GetObject("WarningLabel.TextAlign"));
            this.WarningLabel.Visible = Conversions.ToBoolean(resources.GetObject("WarningLabel.Visible"));
            //
            //WarningIcon
            //
            this.WarningIcon.AccessibleDescription = resources.GetString("WarningIcon.AccessibleDescription");
            this.WarningIcon.AccessibleName = resources.GetString("WarningIcon.AccessibleName");
            this.WarningIcon.Anchor = (System.Windows.Forms.AnchorStyles)Conversions.ToInteger(resources.GetObject("WarningIcon.Anchor"));
            this.WarningIcon.BackgroundImage = (System.Drawing.Image)resources.GetObject("WarningIcon.BackgroundImage");
            this.WarningIcon.Dock = (System.Windows.Forms.DockStyle)Conversions.ToInteger(resources.GetObject("WarningIcon.Dock"));
            this.WarningIcon.Enabled = Conversions.ToBoolean(resources.GetObject("WarningIcon.Enabled"));
            this.WarningIcon.Font = (System.Drawing.Font)resources.GetObject("WarningIcon.Font");
            this.WarningIcon.Image = (System.Drawing.Image)resources.GetObject("WarningIcon.Image");
            this.WarningIcon.ImeMode = (System.Windows.Forms.ImeMode)Conversions.ToInteger(resources.GetObject("WarningIcon.ImeMode"));
            this.WarningIcon.Location = (System.Drawing.Point)(resources.GetObject("WarningIcon.Location") ?? new System.Drawing.Point());
            this.WarningIcon.Name = "WarningIcon";
            this.WarningIcon.RightToLeft = (System.Windows.Forms.RightToLeft)Conversions.ToInteger(resources.GetObject("WarningIcon.RightToLeft"));
            this.WarningIcon.Size = (System.Drawing.Size)(resources.GetObject("WarningIcon.Size") ?? new System.Drawing.Size());
            this.WarningIcon.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)Conversions.ToInteger(resources.GetObject("WarningIcon.SizeMode"));
            this.WarningIcon.TabIndex = Conversions.ToInteger(resources.GetObject("WarningIcon.TabIndex"));
            this.WarningIcon.TabStop = false;
            this.WarningIcon.Text = resources.GetString("WarningIcon.Text");
            this.WarningIcon.Visible = Conversions.ToBoolean(resources.GetObject("WarningIcon.Visible"));
            //
            //DoNotAskCheckBox
            //
            this.DoNotAskCheckBox.AccessibleDescription = resources.GetString("DoNotAskCheckBox.AccessibleDescription");
            this.DoNotAskCheckBox.AccessibleName = resources.GetString("DoNotAskCheckBox.AccessibleName");
            this.DoNotAskCheckBox.Anchor = (System.Windows.Forms.AnchorStyles)Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.Anchor"));
            this.DoNotAskCheckBox.Appearance = (System.Windows.Forms.Appearance)Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.Appearance"));
            this.DoNotAskCheckBox.BackgroundImage = (System.Drawing.Image)resources.GetObject("DoNotAskCheckBox.BackgroundImage");
            this.DoNotAskCheckBox.CausesValidation = false;
            this.DoNotAskCheckBox.CheckAlign = (System.Drawing.ContentAlignment)Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.CheckAlign"));
            this.DoNotAskCheckBox.Dock = (System.Windows.Forms.DockStyle)Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.Dock"));
            this.DoNotAskCheckBox.Enabled = Conversions.ToBoolean(resources.GetObject("DoNotAskCheckBox.Enabled"));
            this.DoNotAskCheckBox.FlatStyle = (System.Windows.Forms.FlatStyle)Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.FlatStyle"));
            this.DoNotAskCheckBox.Font = (System.Drawing.Font)resources.GetObject("DoNotAskCheckBox.Font");
            this.DoNotAskCheckBox.Image = (System.Drawing.Image)resources.GetObject("DoNotAskCheckBox.Image");
            this.DoNotAskCheckBox.ImageAlign = (System.Drawing.ContentAlignment)Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.ImageAlign"));
            this.DoNotAskCheckBox.ImageIndex = Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.ImageIndex"));
            this.DoNotAskCheckBox.ImeMode = (System.Windows.Forms.ImeMode)Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.ImeMode"));
            this.DoNotAskCheckBox.Location = (System.Drawing.Point)(resources.GetObject("DoNotAskCheckBox.Location") ?? new System.Drawing.Point());
            this.DoNotAskCheckBox.Name = "DoNotAskCheckBox";
            this.DoNotAskCheckBox.RightToLeft = (System.Windows.Forms.RightToLeft)Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.RightToLeft"));
            this.DoNotAskCheckBox.Size = (System.Drawing.Size)(resources.GetObject("DoNotAskCheckBox.Size") ?? new System.Drawing.Size());
            this.DoNotAskCheckBox.TabIndex = Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.TabIndex"));
            this.DoNotAskCheckBox.Text = resources.GetString("DoNotAskCheckBox.Text");
            this.DoNotAskCheckBox.TextAlign = (System.Drawing.ContentAlignment)Conversions.ToInteger(resources.GetObject("DoNotAskCheckBox.TextAlign"));
            this.DoNotAskCheckBox.Visible = Conversions.ToBoolean(resources.GetObject("DoNotAskCheckBox.Visible"));
            //
            //YesButton
            //
            this.YesButton.AccessibleDescription = resources.GetString("YesButton.AccessibleDescription");
            this.YesButton.AccessibleName = resources.GetString("YesButton.AccessibleName");
            this.YesButton.Anchor = (System.Windows.Forms.AnchorStyles)Conversions.ToInteger(resources.GetObject("YesButton.Anchor"));
            this.YesButton.BackgroundImage = (System.Drawing.Image)resources.GetObject("YesButton.BackgroundImage");
            this.YesButton.CausesValidation = false;
            this.YesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.YesButton.Dock = (System.Windows.Forms.DockStyle)Conversions.ToInteger(resources.GetObject("YesButton.Dock"));
            this.YesButton.Enabled = Conversions.ToBoolean(resources.GetObject("YesButton.Enabled"));
            this.YesButton.FlatStyle = (System.Windows.Forms.FlatStyle)Conversions.ToInteger(resources.GetObject("YesButton.FlatStyle"));
            this.YesButton.Font = (System.Drawing.Font)resources.GetObject("YesButton.Font");
            this.YesButton.Image = (System.Drawing.Image)resources.GetObject("YesButton.Image");
            this.YesButton.ImageAlign = (System.Drawing.ContentAlignment)Conversions.ToInteger(resources.GetObject("YesButton.ImageAlign"));
            this.YesButton.ImageIndex = Conversions.ToInteger(resources.GetObject("YesButton.ImageIndex"));
            this.YesButton.ImeMode = (System.Windows.Forms.ImeMode)Conversions.ToInteger(resources.GetObject("YesButton.ImeMode"));
            this.YesButton.Location = (System.Drawing.Point)(resources.GetObject("YesButton.Location") ?? new System.Drawing.Point());
            this.YesButton.Name = "YesButton";
            this.YesButton.RightToLeft = (System.Windows.Forms.RightToLeft)Conversions.ToInteger(resources.GetObject("YesButton.RightToLeft"));
            this.YesButton.Size = (System.Drawing.Size)(resources.GetObject("YesButton.Size") ?? new System.Drawing.Size());
            this.YesButton.TabIndex = Conversions.ToInteger(resources.GetObject("YesButton.TabIndex"));
            this.YesButton.Text = resources.GetString("YesButton.Text");
            this.YesButton.TextAlign = (System.Drawing.ContentAlignment)Conversions.ToInteger(resources.GetObject("YesButton.TextAlign"));
            this.YesButton.Visible = Conversions.ToBoolean(resources.GetObject("YesButton.Visible"));
            //
            //NoButton
            //
            this.NoButton.AccessibleDescription = resources.GetString("NoButton.AccessibleDescription");
            this.NoButton.AccessibleName = resources.GetString("NoButton.AccessibleName");
            this.NoButton.Anchor = (System.Windows.Forms.AnchorStyles)Conversions.ToInteger(resources.GetObject("NoButton.Anchor"));
            this.NoButton.BackgroundImage = (System.Drawing.Image)resources.GetObject("NoButton.BackgroundImage");
            this.NoButton.CausesValidation = false;
            this.NoButton.DialogResult = System.Windows.Forms.DialogResult.No;
            this.NoButton.Dock = (System.Windows.Forms.DockStyle)Conversions.ToInteger(resources.GetObject("NoButton.Dock"));
            this.NoButton.Enabled = Conversions.ToBoolean(resources.GetObject("NoButton.Enabled"));
            this.NoButton.FlatStyle = (System.Windows.Forms.FlatStyle)Conversions.ToInteger(resources.GetObject("NoButton.FlatStyle"));
            this.NoButton.Font = (System.Drawing.Font)resources.GetObject("NoButton.Font");
            this.NoButton.Image = (System.Drawing.Image)resources.GetObject("NoButton.Image");
            this.NoButton.ImageAlign = (System.Drawing.ContentAlignment)Conversions.ToInteger(resources.GetObject("NoButton.ImageAlign"));
            this.NoButton.ImageIndex = Conversions.ToInteger(resources.GetObject("NoButton.ImageIndex"));
            this.NoButton.ImeMode = (System.Windows.Forms.ImeMode)Conversions.ToInteger(resources.GetObject("NoButton.ImeMode"));
            this.NoButton.Location = (System.Drawing.Point)(resources.GetObject("NoButton.Location") ?? new System.Drawing.Point());
            this.NoButton.Name = "NoButton";
            this.NoButton.RightToLeft = (System.Windows.Forms.RightToLeft)Conversions.ToInteger(resources.GetObject("NoButton.RightToLeft"));
            this.NoButton.Size = (System.Drawing.Size)(resources.GetObject("NoButton.Size") ?? new System.Drawing.Size());
            this.NoButton.TabIndex = Conversions.ToInteger(resources.GetObject("NoButton.TabIndex"));
            this.NoButton.Text = resources.GetString("NoButton.Text");
            this.NoButton.TextAlign = (System.Drawing.ContentAlignment)Conversions.ToInteger(resources.GetObject("NoButton.TextAlign"));
            this.NoButton.Visible = Conversions.ToBoolean(resources.GetObject("NoButton.Visible"));
            //
            //RenameWarningDialog
            //
            this.AcceptButton = this.YesButton;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize") ?? new System.Drawing.Size());
            this.AutoScroll = Conversions.ToBoolean(resources.GetObject("$this.AutoScroll"));
            this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin") ?? new System.Drawing.Size());
            this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize") ?? new System.Drawing.Size());
            this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            this.CancelButton = this.NoButton;
            this.CausesValidation = false;
            this.ClientSize = (System.Drawing.Size)(resources.GetObject("$this.ClientSize") ?? new System.Drawing.Size());
            this.Controls.Add(this.NoButton);
            this.Controls.Add(this.YesButton);
            this.Controls.Add(this.DoNotAskCheckBox);
            this.Controls.Add(this.WarningIcon);
            this.Controls.Add(this.WarningLabel);
            this.Enabled = Conversions.ToBoolean(resources.GetObject("$this.Enabled"));
            this.Font = (System.Drawing.Font)resources.GetObject("$this.Font");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.ImeMode = (System.Windows.Forms.ImeMode)Conversions.ToInteger(resources.GetObject("$this.ImeMode"));
            this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location") ?? new System.Drawing.Point());
            this.MaximizeBox = false;
            this.MaximumSize = (System.Drawing.Size)(resources.GetObject("$this.MaximumSize") ?? new System.Drawing.Size());
            this.MinimizeBox = false;
            this.MinimumSize = (System.Drawing.Size)(resources.GetObject("$this.MinimumSize") ?? new System.Drawing.Size());
            this.Name = "RenameWarningDialog";
            this.RightToLeft = (System.Windows.Forms.RightToLeft)Conversions.ToInteger(resources.GetObject("$this.RightToLeft"));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = (System.Windows.Forms.FormStartPosition)Conversions.ToInteger(resources.GetObject("$this.StartPosition"));
            this.Text = resources.GetString("$this.Text");
            this.ResumeLayout(false);

        }
    }
}
