// Stand-in for the tree-list/editor control suite: CompareNodeValuesEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);
}
