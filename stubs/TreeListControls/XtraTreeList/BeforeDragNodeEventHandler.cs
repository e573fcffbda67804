// Stand-in for the tree-list/editor control suite: BeforeDragNodeEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);
}
