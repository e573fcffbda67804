// Stand-in for the tree-list/editor control suite: the column chooser, listing the hidden columns.
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Customization;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class TreeListCustomizationForm : CustomizationFormBase
    {
        private readonly ListBox m_list = new ListBox();
        private readonly TreeList m_treeList;

        /// <summary>Double-clicking a listed column shows it again, after the shown ones.</summary>
        public TreeListCustomizationForm(TreeList treeList, Control owner)
        {
            m_treeList = treeList;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            MinimumSize = MinFormSize;
            m_list.Dock = DockStyle.Fill;
            m_list.DisplayMember = "Caption";
            m_list.DoubleClick += delegate
            {
                TreeListColumn column = m_list.SelectedItem as TreeListColumn;
                if (column != null)
                    column.Visible = true;
                FillList();
            };
            Controls.Add(m_list);
            FillList();
        }

        private void FillList()
        {
            m_list.Items.Clear();
            if (m_treeList != null)
                m_list.Items.AddRange(m_treeList.Columns.Cast<TreeListColumn>()
                    .Where(c => c.VisibleIndex < 0 && c.OptionsColumn.ShowInCustomizationForm).ToArray());
        }
    }
}
