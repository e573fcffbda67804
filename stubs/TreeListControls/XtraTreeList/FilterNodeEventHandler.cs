// Stand-in for the tree-list/editor control suite: FilterNodeEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);
}
