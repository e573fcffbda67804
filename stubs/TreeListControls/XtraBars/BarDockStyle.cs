// Stand-in for the tree-list/editor control suite: BarDockStyle.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Top }
}
