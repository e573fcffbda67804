// Stand-in for the tree-list/editor control suite: TextEditStyles.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles { Standard, DisableTextEditor }
}
