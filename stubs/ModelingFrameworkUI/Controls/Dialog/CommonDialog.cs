// Stand-in for the modelling framework's user interface layer: the base of the product's own modal
// dialogs (a plain form; the dialog lays out its controls itself).
using System.Windows.Forms;

namespace Autodesk.Catalyst.UI.Controls.Dialog
{
    public class CommonDialog : Form
    {
    }
}
