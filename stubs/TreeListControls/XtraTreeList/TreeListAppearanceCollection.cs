// Stand-in for the tree-list/editor control suite: the appearances a tree list paints with.
using System.Collections;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraTreeList
{
    public class TreeListAppearanceCollection : BaseOptions, IEnumerable
    {
        public TreeListAppearanceCollection()
        {
            Row = new AppearanceObject("Row");
            SelectedRow = new AppearanceObject("SelectedRow") { BackColor = SystemColors.Highlight, ForeColor = SystemColors.HighlightText };
            FocusedCell = new AppearanceObject("FocusedCell") { BackColor = SystemColors.Window, ForeColor = SystemColors.WindowText };
            HideSelectionRow = new AppearanceObject("HideSelectionRow") { BackColor = SystemColors.InactiveCaption, ForeColor = SystemColors.InactiveCaptionText };
            HeaderPanel = new AppearanceObject("HeaderPanel") { BackColor = SystemColors.Control, ForeColor = SystemColors.ControlText };
            Empty = new AppearanceObject("Empty") { BackColor = SystemColors.Window };
            VertLine = new AppearanceObject("VertLine") { BackColor = SystemColors.ControlDark };
            HorzLine = new AppearanceObject("HorzLine") { BackColor = SystemColors.ControlDark };
        }

        public AppearanceObject Row { get; private set; }
        public AppearanceObject SelectedRow { get; private set; }
        public AppearanceObject FocusedCell { get; private set; }
        public AppearanceObject HideSelectionRow { get; private set; }
        public AppearanceObject HeaderPanel { get; private set; }
        public AppearanceObject Empty { get; private set; }
        public AppearanceObject VertLine { get; private set; }
        public AppearanceObject HorzLine { get; private set; }

        public IEnumerator GetEnumerator()
        {
            return new AppearanceObject[] { Row, SelectedRow, FocusedCell, HideSelectionRow, HeaderPanel, Empty, VertLine, HorzLine }.GetEnumerator();
        }
    }
}
