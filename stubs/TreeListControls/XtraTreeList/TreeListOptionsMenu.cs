// Stand-in for the tree-list/editor control suite: menu options of a tree list.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsMenu : BaseOptions
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
    }
}
