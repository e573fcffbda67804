// Stand-in for the tree-list/editor control suite: NodeChangedEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);
}
