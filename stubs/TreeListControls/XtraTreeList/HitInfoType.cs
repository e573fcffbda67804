// Stand-in for the tree-list/editor control suite: what lies under a point of the tree list.
namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Empty, Cell, Column, ColumnEdge, ColumnPanel, Button, StateImage, SelectImage, RowIndicator, RowIndicatorEdge, Row }
}
