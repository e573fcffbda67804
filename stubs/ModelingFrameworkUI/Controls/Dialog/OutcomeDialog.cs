// Stand-in for the modelling framework's user interface layer: the dialog that tells the user an
// outcome and lists what the operation reported (the outcome manager's outcomes).
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Outcomes;

namespace Autodesk.Catalyst.UI.Controls.Dialog
{
    public class OutcomeDialog : Form
    {
        private readonly Label mMessage = new Label();
        private readonly ListBox mDetails = new ListBox();
        private readonly Button mOk = new Button();

        public OutcomeDialog()
        {
            Text = Autodesk.Catalyst.Components.Core.Utility.ApplicationInformation.Instance.Name;
            ClientSize = new Size(420, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            mMessage.SetBounds(12, 12, 396, 36);
            mDetails.SetBounds(12, 52, 396, 120);
            mOk.SetBounds(333, 184, 75, 24);
            mOk.Text = "OK";
            mOk.DialogResult = DialogResult.OK;
            AcceptButton = mOk;
            Controls.AddRange(new Control[] { mMessage, mDetails, mOk });
        }

        public DialogResult ShowDialog(Outcome outcome)
        {
            mMessage.Text = outcome.Message;
            mDetails.Items.Clear();
            foreach (Outcome reported in OutcomeManager.Instance.Outcomes)
                mDetails.Items.Add(reported.Message);
            return ShowDialog();
        }
    }
}
