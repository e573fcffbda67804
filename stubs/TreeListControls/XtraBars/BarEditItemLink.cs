// Stand-in for the tree-list/editor control suite: a toolbar editor being edited.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarEditItemLink
    {
        private readonly ToolStripTextBox m_box;

        internal BarEditItemLink(BarEditItem item, ToolStripTextBox box)
        {
            Item = item;
            m_box = box;
        }

        public BarEditItem Item { get; private set; }

        /// <summary>Ends the editing: the text is taken and the focus leaves the editor.</summary>
        public void CloseEditor()
        {
            Item.EditValue = m_box.Text;
            if (m_box.Owner != null && m_box.Owner.Parent != null)
                m_box.Owner.Parent.SelectNextControl(m_box.Owner, true, true, true, true);
        }
    }
}
