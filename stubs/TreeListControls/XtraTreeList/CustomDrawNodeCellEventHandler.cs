// Stand-in for the tree-list/editor control suite: CustomDrawNodeCellEventHandler.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}
