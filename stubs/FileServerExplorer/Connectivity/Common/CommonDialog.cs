// Stand-in for the file server client's common library: the base of its dialogs, a form with a help topic.
using System.Windows.Forms;

namespace Connectivity.Common
{
    public class CommonDialog : Form
    {
        protected HelpProvider m_helpProviderDialog = new HelpProvider();

        public string HelpKeyword { get; set; }

        public bool PersistLocation { get; set; }

        // The client's help viewer; the stand-in names the topic.
        protected void ShowHelp()
        {
            Help.ShowHelp(this, m_helpProviderDialog.HelpNamespace, HelpKeyword);
        }
    }
}
