// Stand-in for the tree-list/editor control suite: where a dragged column header would drop.
namespace DevExpress.XtraTreeList
{
    public class DragDropInfo
    {
        public DragDropInfo(bool valid) { Valid = valid; }
        public bool Valid { get; set; }
    }
}
