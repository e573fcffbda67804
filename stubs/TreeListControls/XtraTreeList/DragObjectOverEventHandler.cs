// Stand-in for the tree-list/editor control suite: DragObjectOverEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);
}
