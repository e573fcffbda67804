// Stand-in for the tree-list/editor control suite: an editor that drops down a PopupContainerControl.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        private ToolStripDropDown m_dropDown;

        public PopupContainerEdit(RepositoryItemPopupContainerEdit properties) : base(properties) { }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        public override void ShowPopup()
        {
            PopupContainerControl popup = Properties.PopupControl;
            if (popup == null || m_dropDown != null)
                return;
            popup.OwnerEdit = this;
            m_dropDown = new ToolStripDropDown();
            m_dropDown.Items.Add(new ToolStripControlHost(popup));
            m_dropDown.Closed += delegate { m_dropDown = null; };
            m_dropDown.Show(this, 0, Height);
        }

        /// <summary>Closing asks QueryResultValue for the picked value and takes it.</summary>
        public override void ClosePopup()
        {
            object value = Properties.QueryResult(this, EditValue);
            if (!object.Equals(value, EditValue))
            {
                EditValue = value;
                IsModified = true;
            }
            if (m_dropDown != null)
                m_dropDown.Close();
        }

        /// <summary>Cancelling closes the drop-down and keeps the value the editor had.</summary>
        public override void CancelPopup()
        {
            if (m_dropDown != null)
                m_dropDown.Close();
        }
    }
}
