// Stand-in for the tree-list/editor control suite: selection options of a tree list.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsSelection : BaseOptions
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }
}
