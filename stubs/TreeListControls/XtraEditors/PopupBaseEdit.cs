// Stand-in for the tree-list/editor control suite: an editor with a drop-down part.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : BaseEdit
    {
        public PopupBaseEdit(RepositoryItem properties) : base(properties) { }

        /// <summary>Alt+Down or F4 opens the drop-down.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
                ShowPopup();
        }

        public virtual void ShowPopup() { }
        public virtual void ClosePopup() { }
        public virtual void CancelPopup() { }
    }
}
