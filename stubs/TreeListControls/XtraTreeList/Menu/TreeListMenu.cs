// Stand-in for the tree-list/editor control suite: the tree list's own popup menu.
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeListMenuType menuType, TreeListColumn column)
        {
            MenuType = menuType;
            Column = column;
        }

        public TreeListMenuType MenuType { get; private set; }
        public TreeListColumn Column { get; private set; }
    }
}
