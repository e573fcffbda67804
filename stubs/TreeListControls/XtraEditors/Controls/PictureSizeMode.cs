// Stand-in for the tree-list/editor control suite: PictureSizeMode.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum PictureSizeMode { Clip, Zoom }
}
