// Stand-in for the tree-list/editor control suite: per-column options.
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public TreeListOptionsColumn() { AllowEdit = AllowSort = AllowMove = AllowSize = ShowInCustomizationForm = true; }
        public bool AllowEdit { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowSize { get; set; }
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; }
    }
}
