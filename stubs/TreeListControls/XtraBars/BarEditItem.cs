// Stand-in for the tree-list/editor control suite: an editor on a toolbar.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class BarEditItem : BarItem
    {
        private object m_editValue;

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; }
        public bool AutoFillWidth { get; set; }
        public bool VisibleWhenVertical { get; set; }
        public event EventHandler EditValueChanged;
        public event ItemClickEventHandler HiddenEditor;

        public object EditValue
        {
            get { return m_editValue; }
            set
            {
                if (object.Equals(m_editValue, value))
                    return;
                m_editValue = value;
                OnChanged();
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
            }
        }

        public void BeginUpdate() { }
        public void EndUpdate() { }

        /// <summary>Called when the toolbar editor loses the focus.</summary>
        internal void OnHiddenEditor()
        {
            if (HiddenEditor != null)
                HiddenEditor(this, new ItemClickEventArgs());
        }
    }
}
