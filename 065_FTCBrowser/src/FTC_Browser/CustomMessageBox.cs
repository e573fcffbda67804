/*
 * Shows a modal warning dialog with two buttons and returns the text of the button chosen. ShowBox
 * presets the static Result to the cancel text, blocks in ShowDialog, then reads Result once the
 * form closes. Each click handler writes its own button's text into Result before closing. The
 * layout is worked out from the label's auto-sized dimensions.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Browser.Properties;

namespace FTC_Browser
{
    class CustomMessageBox: Form
    {
        private Button continueButton_;
        private Button cancelButton_;
        private Label warningLabel_;

        public CustomMessageBox()
        {
             warningLabel_ = new Label();
            warningLabel_.Text = Resources.IDS_FCM_APPLY_INORDER;
            warningLabel_.Location = new Point(15, 10);
            warningLabel_.AutoSize = true;
            Controls.Add(warningLabel_);
          
            // Aligns the button pair with the label's right edge. For a 300px label, X is 160, so
            // Cancel spans 239 to 314 and the label ends at 315.
            int buttonLocationX = warningLabel_.Width + 15 - 150 - 5;
            // Puts the buttons 5px below the label, whose top is at 10.
            int buttonLocationY = warningLabel_.Height + 10 + 5;

            continueButton_ = new Button();
            continueButton_.Text = Resources.IDS_FCM_CONTINUE;
            continueButton_.Location = new Point(buttonLocationX, buttonLocationY);
            continueButton_.Size = new Size(75, 23);
            continueButton_.Click += new EventHandler(btnContinue_Click);
            Controls.Add(continueButton_);
                        
            cancelButton_ = new Button();
            cancelButton_.Text = Resources.IDS_FCM_CANCEL;
            cancelButton_.Location = new Point(buttonLocationX + 75 + 4, buttonLocationY);
            cancelButton_.Size = new Size(75, 23);
            cancelButton_.Click += new EventHandler(btnCancel_Click);
            Controls.Add(cancelButton_);

            // This is only a starting size, because the AutoSize set below lets the form grow to
            // fit its controls.
            Size = new Size(warningLabel_.Width, warningLabel_.Height + 23 + 15);
            Text = Resources.IDS_FCM_TRY_FIRSTTREATMENT;
            AcceptButton = continueButton_;
            CancelButton = cancelButton_;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AutoSize = true;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

        }

        /// <summary>
        /// Static, so the value outlives the dialog instance and ShowBox can still read it after
        /// the form has closed.
        /// </summary>
        static string Result
        {
            get;
            set;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        { 
            Result = continueButton_.Text;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Result = cancelButton_.Text;
            Close();
        }

        public static string ShowBox()
        {
            CustomMessageBox cmb = new CustomMessageBox();
            // Preset so that closing from the title bar without clicking a button returns the
            // cancel text instead of an earlier result.
            Result = Resources.IDS_FCM_CANCEL;
            cmb.ShowDialog();
            return Result;
        }

    }



}
