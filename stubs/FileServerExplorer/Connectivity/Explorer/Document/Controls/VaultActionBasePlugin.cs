// Stand-in for the file server explorer: the base of the views it hosts.
using System.Windows.Forms;

namespace Connectivity.Explorer.Document.Controls
{
    public class VaultActionBasePlugin : UserControl
    {
        protected virtual void PopulateViewModel()
        {
        }

        public virtual void ActivateView()
        {
            PopulateViewModel();
        }
    }
}
