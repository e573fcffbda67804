// Stand-in for the tree-list/editor control suite: ColumnSortOrder.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}
