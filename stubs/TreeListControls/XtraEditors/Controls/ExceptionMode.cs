// Stand-in for the tree-list/editor control suite: ExceptionMode.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode { Default, NoAction }
}
