// Stand-in for the tree-list/editor control suite: the object of a tooltip showing a clipped cell text.
namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListCellToolTipInfo
    {
    }
}
