// Stand-in for the tree-list/editor control suite: BeforeExpandEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);
}
