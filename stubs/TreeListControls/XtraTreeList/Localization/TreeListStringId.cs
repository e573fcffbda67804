// Stand-in for the tree-list/editor control suite: TreeListStringId.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Localization
{
    public enum TreeListStringId { MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnColumnCustomization, MenuColumnBestFit, MenuColumnBestFitAllColumns, ColumnCustomizationText }
}
