// Stand-in for the tree-list/editor control suite: where a column is pinned.
namespace DevExpress.XtraTreeList.Columns
{
    public enum FixedStyle { None, Left }
}
