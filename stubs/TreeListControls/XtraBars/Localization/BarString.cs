// Stand-in for the tree-list/editor control suite: BarString.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Localization
{
    public enum BarString { AddOrRemove, CustomizeButton, ResetBar, ResetBarCaption, ResetButton }
}
