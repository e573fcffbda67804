// Stand-in for the tree-list/editor control suite: base of the column chooser windows.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Customization
{
    public class CustomizationFormBase : Form
    {
        /// <summary>The "no location given" point: the chooser then picks its own place.</summary>
        public static readonly Point DefaultPoint = new Point(-10000, -10000);
        public static readonly Size MinFormSize = new Size(150, 100);
    }
}
