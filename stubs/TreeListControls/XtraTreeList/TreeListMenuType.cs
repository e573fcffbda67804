// Stand-in for the tree-list/editor control suite: which kind of menu a tree list shows.
namespace DevExpress.XtraTreeList
{
    public enum TreeListMenuType { Column, User }
}
