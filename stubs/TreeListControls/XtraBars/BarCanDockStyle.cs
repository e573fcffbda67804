// Stand-in for the tree-list/editor control suite: BarCanDockStyle.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Top = 4, Bottom = 16 }
}
