/*
 * Shows modal message boxes that share one owner window and one caption, both fixed at
 * construction: an error box, a warning box, and a warning with Retry and Cancel buttons.
 */
using System.Windows.Forms;

namespace Drawing_Resource_Transfer_Wizard
{
    public class MessageDialogs
    {
        private IWin32Window mOwner;
        private string mCaption;

        /// <summary>
        /// The ref parameters are only read and never assigned.
        /// </summary>
        public MessageDialogs(ref IWin32Window owner, ref string caption)
        {
            this.mOwner = owner;
            this.mCaption = caption;
        }

        public void ErrorDlg(ref string text)
        {
            MessageBox.Show(this.mOwner, text, this.mCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void WarningDlg(ref string text)
        {
            MessageBox.Show(this.mOwner, text, this.mCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public DialogResult RetryCancelDlg(ref string text)
        {
            // Returns the button the user pressed, either DialogResult.Retry or
            // DialogResult.Cancel.
            return MessageBox.Show(this.mOwner, text, this.mCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
        }
    }
}
