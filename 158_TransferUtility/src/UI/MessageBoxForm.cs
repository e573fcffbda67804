using System;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Library.Common.Windows;
using Connectivity.Library.Common.ContentCenter.Objects;

namespace TransferUtility
{
    /// <summary>
    /// A message box in the host's font with a Help button that opens the given help topic.
    /// ShowDialog returns the DialogResult of the button pressed.
    /// </summary>
    public class MessageBoxForm : Form
    {
        private string m_helpTopic;

        public MessageBoxForm(string text, string caption, MessageButtons buttons, MessageIcon icon, string helpTopic)
        {
            m_helpTopic = helpTopic;

            this.Text = caption;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FontUtil.SetControlFont(this, InvAppWrapper.CurrentFont);

            PictureBox picIcon = new PictureBox();
            picIcon.Image = SystemIcons.Question.ToBitmap();
            picIcon.SetBounds(12, 12, 32, 32);

            Label lblText = new Label();
            lblText.Text = text;
            lblText.Location = new Point(56, 12);
            lblText.AutoSize = true;
            lblText.MaximumSize = new Size(400, 0);

            FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.AutoSize = true;
            pnlButtons.Location = new Point(12, Math.Max(52, lblText.PreferredSize.Height + 24));

            Button btnHelp = new Button();
            btnHelp.Text = "Help";
            btnHelp.Click += new EventHandler(btnHelp_Click);
            Button btnNo = new Button();
            btnNo.Text = "No";
            btnNo.DialogResult = DialogResult.No;
            Button btnYes = new Button();
            btnYes.Text = "Yes";
            btnYes.DialogResult = DialogResult.Yes;
            pnlButtons.Controls.AddRange(new Control[] { btnHelp, btnNo, btnYes });

            this.AcceptButton = btnYes;
            this.CancelButton = btnNo;
            this.Controls.AddRange(new Control[] { picIcon, lblText, pnlButtons });
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            RegistryUtils.ShowHelpOfTheTopic(m_helpTopic);
        }
    }
}
