// Stand-in for the tree-list/editor control suite: view options of a tree list.
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsView : BaseOptions
    {
        public bool AutoWidth { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowPreview { get; set; }
        public bool ShowRowFooterSummary { get; set; }
        public bool ShowSummaryFooter { get; set; }
    }
}
