// Stand-in for the tree-list/editor control suite: ColumnChangedEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);
}
