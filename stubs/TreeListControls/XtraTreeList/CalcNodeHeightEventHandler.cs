// Stand-in for the tree-list/editor control suite: CalcNodeHeightEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void CalcNodeHeightEventHandler(object sender, CalcNodeHeightEventArgs e);
}
