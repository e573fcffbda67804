// Stand-in for the tree-list/editor control suite: the tree list's own popup menu.
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeList treeList, TreeListMenuType menuType, TreeListColumn column)
        {
            TreeList = treeList;
            MenuType = menuType;
            Column = column;
        }

        public TreeList TreeList { get; private set; }
        public TreeListMenuType MenuType { get; private set; }
        public TreeListColumn Column { get; private set; }
    }
}
