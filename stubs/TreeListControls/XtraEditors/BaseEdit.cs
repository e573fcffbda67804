// Stand-in for the tree-list/editor control suite: an in-place editor (a text box showing a value).
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : TextBox
    {
        public BaseEdit(RepositoryItem properties)
        {
            Properties = properties;
            BorderStyle = BorderStyle.FixedSingle;
            Font = properties.Appearance.Font;
        }

        public RepositoryItem Properties { get; private set; }

        public bool IsModified
        {
            get { return Modified; }
            set { Modified = value; }
        }

        /// <summary>The value the text stands for, by the editor's settings.</summary>
        public object EditValue
        {
            get { return Properties.ParseEditValue(Text); }
            set { Text = Properties.GetDisplayText(value); }
        }
    }
}
