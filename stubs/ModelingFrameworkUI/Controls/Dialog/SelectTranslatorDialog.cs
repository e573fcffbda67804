// Stand-in for the modelling framework's user interface layer: the dialog that lets the user pick one
// of several translators that handle a file's type (a list of the translators, OK and Cancel).
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Catalyst.Components.Interfaces.Framework;

namespace Autodesk.Catalyst.UI.Controls.Dialog
{
    public class SelectTranslatorDialog : Form
    {
        private readonly ListBox mList = new ListBox();

        public SelectTranslatorDialog(List<Translator> translators)
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            mList.Dock = DockStyle.Fill;
            mList.DisplayMember = "FileFilterDescription";
            foreach (Translator translator in translators)
                mList.Items.Add(translator);
            Controls.Add(mList);
            Controls.Add(cancel);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 220);
        }

        /// <summary>The translator the user picked, or null.</summary>
        public Translator SelectedTranslator
        {
            get { return mList.SelectedItem as Translator; }
        }
    }
}
