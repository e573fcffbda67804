// Stand-in for the tree-list/editor control suite: where a dragged column header would drop.
namespace DevExpress.XtraTreeList
{
    public class DragDropInfo
    {
        public DragDropInfo(int index, bool valid) { Index = index; Valid = valid; }
        public int Index { get; set; }
        public bool Valid { get; set; }
    }
}
