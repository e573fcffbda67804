// Stand-in for the file server client's common library: lists the prompts of a manager.
using System.Windows.Forms;

namespace Connectivity.Common
{
    public class PromptConfigurationDialog : Form
    {
        public PromptConfigurationDialog(PromptManager manager)
        {
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            foreach (PromptItem item in manager.Items.Values)
                list.Items.Add(item.Title);
            Controls.Add(list);
        }
    }
}
