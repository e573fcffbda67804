// Stand-in for the tree-list/editor control suite: what a tree list is busy with.
namespace DevExpress.XtraTreeList
{
    public enum TreeListState { Regular, Editing, ColumnDragging }
}
