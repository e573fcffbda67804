// Stand-in for the tree-list/editor control suite: StringId.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public enum StringId { DateEditClear, DateEditToday, TextEditMenuCopy, TextEditMenuCut, TextEditMenuDelete, TextEditMenuPaste, TextEditMenuSelectAll, TextEditMenuUndo }
}
