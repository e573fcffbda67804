// Stand-in for the tree-list/editor control suite: settings of a drop-down list editor.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() : this(new ComboBoxItemCollection()) { }
        protected RepositoryItemComboBox(ComboBoxItemCollection items) { ItemsCore = items; }

        protected ComboBoxItemCollection ItemsCore { get; private set; }
        public ComboBoxItemCollection Items { get { return ItemsCore; } }

        /// <summary>The editor completes typed text from the items.</summary>
        public override BaseEdit CreateEditor()
        {
            BaseEdit editor = base.CreateEditor();
            foreach (object item in ItemsCore)
                editor.AutoCompleteCustomSource.Add(item.ToString());
            editor.AutoCompleteSource = AutoCompleteSource.CustomSource;
            editor.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            editor.ReadOnly = TextEditStyle == TextEditStyles.DisableTextEditor;
            return editor;
        }
    }
}
