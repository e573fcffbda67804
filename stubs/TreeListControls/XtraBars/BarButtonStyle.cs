// Stand-in for the tree-list/editor control suite: BarButtonStyle.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check }
}
