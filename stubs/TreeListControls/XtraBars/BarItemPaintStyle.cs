// Stand-in for the tree-list/editor control suite: BarItemPaintStyle.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarItemPaintStyle { Standard, CaptionInMenu }
}
