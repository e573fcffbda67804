// Stand-in for the tree-list/editor control suite: ColumnWidthChangedEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void ColumnWidthChangedEventHandler(object sender, ColumnChangedEventArgs e);
}
