// Stand-in for the tree-list/editor control suite: the tree list's text provider.
using System;

namespace DevExpress.XtraTreeList.Localization
{
    /// <summary>Texts of the tree list's own menus; Active is the one in use, process-wide.</summary>
    public class TreeListLocalizer
    {
        private static TreeListLocalizer active = new TreeListLocalizer();

        public static TreeListLocalizer Active
        {
            get { return active; }
            set { active = value ?? new TreeListLocalizer(); }
        }

        public virtual string GetLocalizedString(TreeListStringId id)
        {
            switch (id)
            {
                case TreeListStringId.MenuColumnSortAscending: return "Sort Ascending";
                case TreeListStringId.MenuColumnSortDescending: return "Sort Descending";
                case TreeListStringId.MenuColumnColumnCustomization: return "Column Chooser";
                case TreeListStringId.MenuColumnBestFit: return "Best Fit";
                case TreeListStringId.MenuColumnBestFitAllColumns: return "Best Fit (all columns)";
                default: return "Customization";
            }
        }
    }
}
