// Stand-in for the tree-list/editor control suite: ShowButtonModeEnum.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public enum ShowButtonModeEnum { Default, ShowForFocusedCell }
}
